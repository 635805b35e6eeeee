// SHELL
public class DramaControl2
{
}
