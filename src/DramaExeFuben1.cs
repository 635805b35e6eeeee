// SHELL
public class DramaExeFuben1
{
}
