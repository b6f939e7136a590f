/*
 * Drives the example game end to end through its console entry point. A scripted run of commands
 * is fed on standard input and everything printed is captured. The transcript is then checked for
 * the title screen, the opening talk, the water item and its detail panel, and the state left once
 * the tutorial ends.
 */
using UnityEngine;
using Xunit;

public class ExampleTests
{
    [Fact]
    public void NewUserStartsTheExampleSeesTheOpeningSendsWaterAndEndsTheTutorial()
    {
        var taps = string.Concat(Enumerable.Repeat("tap\n", 24));
        var commands = "tap\nwait 4\n" + taps + "item water\npress ButtonSend\nwait 8\n" + taps + "wait 2\nquit\n";
        var output = new StringWriter();
        // Console.In, Console.Out and Debug.Output are process-wide, so they are saved here and
        // put back in the finally block even if the run throws; otherwise other tests in the same
        // process would keep reading and writing this run's buffers.
        var (stdin, stdout, log) = (Console.In, Console.Out, Debug.Output);
        // These static flags are shared by every test in the process, so they are cleared to give
        // the run the same starting state whatever ran before.
        ADRenkeiCR.Panel_Active = ADRenkeiCR.PanelSmall_Active = false;
        try
        {
            Console.SetIn(new StringReader(commands));
            Console.SetOut(output);
            // Program.Main of the example (the server stand-in has a Program too)
            Assert.Equal(0, typeof(Game).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "--save", Play.NewSave(), "--server", Play.Server } }));
        }
        finally
        {
            Console.SetIn(stdin);
            Console.SetOut(stdout);
            Debug.Output = log;
        }

        var text = output.ToString();
        Assert.StartsWith("== MainScene\ntitle: Tap to start\n", text);
        Assert.Contains("talk: 喂喂喂？", text);
        Assert.Contains("items: Water\n", text);
        Assert.Contains("panels: PanelItemDetail [自来水", text);
        Assert.Contains("talk: 哦哦…… / 水……是水……", text);
        // Only the output after the final "> wait 2" is searched, so lines printed earlier in the
        // run can't satisfy the checks on the end state.
        var last = text.Substring(text.LastIndexOf("> wait 2"));
        Assert.Contains("status: money ￥500  HP 5500  EN 9000", last);
        Assert.Contains("buttons: ButtonMenuOpen ButtonSetting", last);
        Assert.Contains("items: Water AirCleaner", last);
        Assert.DoesNotContain("can't", text);
    }
}
