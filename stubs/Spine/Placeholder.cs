// placeholder, replaced as the stand-in is written
namespace SpinePlaceholder { internal static class Placeholder { } }
