public class PetSkillCell2
{
}
