// SHELL
public class FECarInfoVO
{
}
