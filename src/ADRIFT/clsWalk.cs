namespace ADRIFT
{
    /// <summary>
    /// A walk of the adventure, as the walk list boxes hand it on.
    /// </summary>
    public class clsWalk
    {
    }
}
