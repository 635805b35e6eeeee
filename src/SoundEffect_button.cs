public class SoundEffect_button
{
}
