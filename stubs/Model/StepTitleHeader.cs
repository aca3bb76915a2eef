// Stand-in for MaterialDesignExtensions.Model.StepTitleHeader (the package is not served here): the titles of a step.
namespace MaterialDesignExtensions.Model
{
    public class StepTitleHeader
    {
        public string FirstLevelTitle { get; set; }

        public string SecondLevelTitle { get; set; }
    }
}
