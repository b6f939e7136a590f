namespace Welletec.Singleton
{
    /// <summary>
    /// シングルトンクラスは本インターフェースを実装する事
    /// </summary>
    public interface ISingleton
    {
        /// <summary>
        /// シングルトンインスタンスが作成された際に呼び出されるコールバック
        /// </summary>
        void OnSingletonInit();
    }
}
