namespace GARMEVIO.SafetyPlan.Contracts
{
    /// <summary>
    /// Contract type that ISafetyReportsTrainingService passes.
    /// </summary>
    public class TrainingCourseTypeDto
    {
    }
}
