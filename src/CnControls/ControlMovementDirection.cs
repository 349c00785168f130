namespace CnControls
{
    using System;

    /// <summary>
    /// Describes how <see cref="Joystick"/> moves the numeric input values (Input.GetAxis) or the transform itself.
    /// </summary>
    [Flags]
    public enum ControlMovementDirection
    {
        Horizontal = 1,

        Vertical = 2,

        /// <summary>
        /// Both is Horizontal and Vertical combined as flags.
        /// </summary>
        Both = 3
    }
}
