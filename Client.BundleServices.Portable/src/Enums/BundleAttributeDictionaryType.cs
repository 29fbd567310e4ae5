/*
 * Selects which attribute dictionary is meant. With no zero member, a default value matches
 * neither one.
 */
namespace Client.BundleServices.Portable.Enums
{
    public enum BundleAttributeDictionaryType
    {
        Properties = 1,
        Information = 2
    }
}
