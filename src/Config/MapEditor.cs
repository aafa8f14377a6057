namespace MMOEctypeEditor.Config
{
    #region Func Windows Delegate
    /// <summary>
    /// åè¿åå¼ 4åæ° å§æåé 
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    /// <typeparam name="T3"></typeparam>
    /// <typeparam name="T4"></typeparam>
    /// <typeparam name="TResult"></typeparam>
    /// <param name="t1"></param>
    /// <param name="t2"></param>
    /// <param name="t3"></param>
    /// <param name="t4"></param>
    /// <returns></returns>
    delegate TResult Func<T1, T2, T3, T4, TResult>(T1 t1, T2 t2, T3 t3, ref T4 t4);
    #endregion
}
