// placeholder, replaced as the stand-in is written
namespace iTweenPlaceholder { internal static class Placeholder { } }
