namespace tcgData
{
    /// <summary>
    /// Error code the server answers a request with; 0 is success.
    /// </summary>
    public enum GameDefine_Error_Code
    {
        ERROR_SUC = 0,      // 成功
    }
}
