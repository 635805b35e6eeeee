// SHELL
public class FlauntSendVO
{
}
