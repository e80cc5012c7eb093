/*
 * A piece of text paired with the rectangle area it occupies.
 */
using global::System.Drawing;

namespace UiPath.Shared.Text
{
    public interface IWordInfo
    {
        string Text { get; }
        Rectangle Area { get; }
    }
}
