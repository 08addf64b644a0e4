/// <summary>
/// The baggage claim's bag drag, the same as the security check's.
/// </summary>
public class BagDrag : bagSortingDrag
{
}
