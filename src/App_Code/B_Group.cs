namespace EvreTix.BLL
{
    /// <summary>The member groups; the invite page only creates one.</summary>
    public class B_Group
    {
    }
}
