/*
 * Holds one snapshot of GamePad input as plain public fields. Three helpers test a button against
 * the held, just-pressed and just-released bitmasks, and a property turns the private headphone
 * status into a bool. Fields are laid out in declaration order and end in seven padding bytes, so
 * reordering or resizing any field changes the struct's layout.
 */
using UnityEngine;
using UnityEngine.Scripting;
using UnityEngine.Bindings;

namespace UnityEngine.WiiU
{
    public struct GamePadState
    {
        /// <summary>
        /// These are button bitmasks: hold is read by IsPressed, trig by IsTriggered and release by
        /// IsReleased.
        /// </summary>
        public uint             hold;
        public uint             trig;
        public uint             release;
        public Vector2          lStick;
        public Vector2          rStick;
        public Vector3          acc;
        public float            accValue;
        public float            accSpeed;
        public Vector2          accVertical;
        public Vector3          gyro;
        public Vector3          angle;
        public GamePadError     gamePadErr;
        public GamePadTouch     touch;
        public GamePadTouch     touchFiltered1;
        public GamePadTouch     touchFiltered2;
        public GamePadDir       dir;

        int                   headphoneStatusValue;
        public Vector3          magnetometer;
        public byte             slideVolume;
        public byte             batteryLevel;
        public byte             micStatus;
        byte                  slideVolumeCalibrated;
        unsafe fixed byte      __paddings__[7];

        public bool             IsTriggered(GamePadButton buttonId)
        {
            // The button's bits are ANDed with the mask, so a GamePadButton value with several
            // bits set reports true as soon as any one of them is set.
            return (trig & (int)buttonId) != 0;
        }

        public bool             IsReleased(GamePadButton buttonId)
        {
            return (release & (int)buttonId) != 0;
        }

        public bool             IsPressed(GamePadButton buttonId)
        {
            return (hold & (int)buttonId) !=  0;
        }

        /// <summary>
        /// Any nonzero status value reports true; only zero gives false.
        /// </summary>
        public bool headphones { get { return headphoneStatusValue != 0; } }
    }
}
