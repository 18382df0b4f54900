namespace Plugins_Placeholder { }
