/// <summary>
/// Map icon kinds for the car and two NPCs, valued 0 to 2.
/// </summary>
public enum FECarMapIconType
{
	CAR,
	NPC_1,
	NPC_2
}
