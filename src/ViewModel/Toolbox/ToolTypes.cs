/*
 * Lists the tools whose selection decides what an editor mouse press does.
 */
namespace Fg2FontEdit.ViewModel.Toolbox {
public enum ToolTypes
{
    Brush,
    Picker
}
}
