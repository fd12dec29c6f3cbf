/*
 * Shared enums that describe how a tween or animation plays: which way it runs, whether its object
 * is disabled after playback or enabled before it, and which UI event starts it.
 */
namespace AnimationOrTween
{
    public enum Direction
    {
        /// <summary>
        /// Reverse and Forward hold -1 and +1, the same signed values that the matching
        /// DisableCondition members use.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
    }

    public enum Trigger
    {
        OnClick,
        OnHover,
        OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }
}
