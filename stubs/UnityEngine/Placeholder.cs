// placeholder, replaced as the stand-in is written
namespace UnityEnginePlaceholder { internal static class Placeholder { } }
