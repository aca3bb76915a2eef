// Stand-in for MaterialDesignExtensions.Model.IStep (the package is not served here): one step of the Stepper.
namespace MaterialDesignExtensions.Model
{
    public interface IStep
    {
        object Header { get; set; }

        object Content { get; set; }

        bool HasValidationErrors { get; set; }
    }
}
