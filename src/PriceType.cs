/// <summary>
/// A shop price is paid either in game cash or through an in-app purchase.
/// </summary>
public enum PriceType
{
	Cash,
	Inapp
}
