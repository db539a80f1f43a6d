/*
 * Start positions; each alias equals one primary-display position, so Center equals
 * MiddleCenterOnPrimaryDisplay.
 */
namespace Drabevex.Contracts.Enums;

public enum WindowPosition
{
    Default,
    BottomRightOnPrimaryDisplay,
    MiddleCenterOnPrimaryDisplay,

    BottomRight = BottomRightOnPrimaryDisplay,
    BottomRightCorner = BottomRightOnPrimaryDisplay,
    Center = MiddleCenterOnPrimaryDisplay,
    CenterParent = MiddleCenterOnPrimaryDisplay
}
