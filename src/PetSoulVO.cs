public class PetSoulVO
{
}
