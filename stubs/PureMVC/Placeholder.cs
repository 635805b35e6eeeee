// placeholder, replaced as the stand-in is written
namespace PureMVCPlaceholder { internal static class Placeholder { } }
