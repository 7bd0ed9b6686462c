/*
 * Names every lens the user can pick: NormalVision leaves the screen as it is, and the others
 * follow the order of Index.Find, group by group.
 */
namespace TalvaVel.TrueView.Utilities;

enum Lenses
{
    NormalVision,
    Warm,
    Cool,
    Lime,
    Violet,
    Muted,
    Sepia,
    Blackboard,
    Retro,
    Grayscale,
    Amber,
    Blueprint,
    Noir,
    HighContrast,
    GreenContrast,
    Technicolor,
    BlueYellow,
    ProtanNatural,
    DeutanNatural,
    TritanNatural,
    ProtanHighlighter,
    DeutanHighlighter,
    TritanHighlighter,
    ProtanContrast,
    DeutanContrast,
    TritanContrast,
    HueRotate,
    ChannelSwap,
    ColorStretch,
    RedIsolate,
    Protanopia,
    Deuteranopia,
    Tritanopia,
    Achromatopsia
}
