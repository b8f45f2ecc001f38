namespace FeatureInstallerLib.DTOs
{
    /// <summary>
    /// The body sent to the code-validation service; its answer is a ValidateCodeResult.
    /// </summary>
    public class ValidateCodeRequest
    {
        public string Code { get; set; }
        public string AppId { get; set; }
        public string? Vin { get; set; }
    }
}
