// SHELL
public class FactionSkillItemVO
{
}
