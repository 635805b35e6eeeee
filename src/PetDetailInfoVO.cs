public class PetDetailInfoVO
{
}
