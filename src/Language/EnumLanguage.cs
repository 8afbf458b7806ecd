/*
 * Languages offered by the program, each named in its own language.
 */
namespace TubeBox.Language
{
    public enum EnumLanguage
    {
        English,
        Deutsch,
        Italiano
    }
}
