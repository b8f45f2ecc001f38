namespace RemoteCloudContracts
{
    /// <summary>
    /// Strings stay null until assigned, and Success defaults to false, so an unfilled result reads
    /// as failed.
    /// </summary>
    public class ValidateCodeResult
    {
        /// <summary>
        /// 校验是否成功
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 校验信息
        /// </summary>
        public string Message { get; set; }


        /// <summary>
        /// 授权的功能列表
        /// </summary>
        public string FeatureList { get; set; }

        /// <summary>
        /// 授权码对应的域名
        /// </summary>
        public string Endpoint { get; set; }
    }
}
