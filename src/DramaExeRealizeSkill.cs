// SHELL
public class DramaExeRealizeSkill
{
}
