// placeholder, replaced as the stand-in is written
namespace NGUIPlaceholder { internal static class Placeholder { } }
