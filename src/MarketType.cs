/// <summary>
/// Two market kinds, numbered 0 and 1 in declaration order.
/// </summary>
public enum MarketType
{
	Standart,
	China
}
