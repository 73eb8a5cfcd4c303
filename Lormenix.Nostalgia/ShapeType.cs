namespace Lormenix.Nostalgia
{
    /// <summary>
    /// Enumeration, that specifies visual window shapes.
    /// </summary>
    public enum ShapeType
    {
        /// <summary>
        /// Rectangle.
        /// </summary>
        Rectangle,
        /// <summary>
        /// Square.
        /// </summary>
        Square,
        /// <summary>
        /// Round rectangle.
        /// </summary>
        RoundRectangle,
        /// <summary>
        /// Round square.
        /// </summary>
        RoundSquare,
        /// <summary>
        /// Circle.
        /// </summary>
        Circle,
        /// <summary>
        /// Ellipse.
        /// </summary>
        Ellipse,
        /// <summary>
        /// Oval.
        /// </summary>
        Oval
    }
}
