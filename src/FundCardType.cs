/// <summary>
/// Two fund card durations: Week has value 0 and Month has value 1.
/// </summary>
public enum FundCardType
{
	Week,
	Month
}
