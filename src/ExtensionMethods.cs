// NameYourPat uses this namespace but calls nothing from it.
namespace ExtensionMethods { }
