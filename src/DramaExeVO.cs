// SHELL
public class DramaExeVO
{
}
