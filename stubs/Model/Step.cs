// Stand-in for MaterialDesignExtensions.Model.Step (the package is not served here): a plain IStep.
namespace MaterialDesignExtensions.Model
{
    public class Step : IStep
    {
        public object Header { get; set; }

        public object Content { get; set; }

        public bool HasValidationErrors { get; set; }
    }
}
