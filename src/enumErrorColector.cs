/// <summary>
/// Record types of a customer service report, in the order of the feedback panel's check boxes.
/// </summary>
public enum enumErrorColector
{
	ROLE = 1,
	FACTION = 2,
	PET = 3,
	OTHER = 4
}
