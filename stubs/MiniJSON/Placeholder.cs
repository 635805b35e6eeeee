// placeholder, replaced as the stand-in is written
namespace MiniJSONPlaceholder { internal static class Placeholder { } }
