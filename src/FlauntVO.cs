/// <summary>
/// A shown-off thing to display: its kind (10001 equipment, 10002 prop, 10003 fashion, 70001
/// pet skill), its serialized message, or the pet skill.
/// </summary>
public class FlauntVO
{
	public int type;
	public byte[] msg;
	public PetSkillInfoVO petskillvo;
}
