// SHELL
public class DramaControl
{
}
