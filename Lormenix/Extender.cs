/*
 * Holds a control object, a value object and a property name together.
 */
namespace Lormenix
{
    /// <summary>
    /// As a struct, each copy carries its own three field values.
    /// </summary>
    internal struct Extender
    {
        internal object control;
        internal object value;
        internal string property;
    }
}
