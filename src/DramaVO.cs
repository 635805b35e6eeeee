// SHELL
public class DramaVO
{
}
