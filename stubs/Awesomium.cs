// Stand-in for Awesomium: only the namespaces that the scripts import; they call nothing from them.
namespace Awesomium.Core { }
namespace Awesomium.Unity { }
