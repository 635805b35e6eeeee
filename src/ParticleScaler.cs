public class ParticleScaler
{
}
