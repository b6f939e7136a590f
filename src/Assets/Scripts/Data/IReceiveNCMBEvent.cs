/*
 * Defines an event-system handler interface, so ExecuteEvents can deliver saved-object IDs.
 */
using UnityEngine;
using UnityEngine.EventSystems;

//NCMBからデータを受け取るイベントのインタ−フェース
public interface IReceiveNCMBEvent : IEventSystemHandler
{
    void NCMB_PayedValue_Saved(string objectID);
}
