namespace pelnotec
{
    /// <summary>
    /// A resource of a project.
    /// </summary>
    public class Resource
    {
    }
}
