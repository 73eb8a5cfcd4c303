/*
 * Draft-print settings, valued consecutively from 1 (None) through 10 (x100).
 */
namespace Lormenix.PrintSuite.Designer
{
    public enum DraftPrint
    {
        None = 1,
        x4 = 2,
        x9 = 3,
        x16 = 4,
        x25 = 5,
        x36 = 6,
        x49 = 7,
        x64 = 8,
        x81 = 9,
        x100 = 10
    }
}
