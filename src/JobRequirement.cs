/// <summary>
/// What a job costs to take on (JobData.requiresItem): nothing, one of its item or one of its
/// resource.
/// </summary>
public enum JobRequirement
{
    None,
    Item,
    Resource
}
