/// <summary>
/// A script subscribed to the shop's purchases.
/// </summary>
public interface IBuy
{
}
