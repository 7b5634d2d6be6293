// Stand-in for the Xbox 360 controller, which this machine does not have.
// It attaches a virtual game controller to the SDL that MonoGame ships, which MonoGame then
// reports as the next free pad (PlayerIndex.One for the first). The keyboard drives it:
// arrows -> D-pad, Enter -> Start, Z -> A, X -> B, Q / E -> left / right shoulder,
// M -> left trigger, Escape -> Back. Tests press its buttons directly.
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace LCDdungeon2
{
    public class VirtualGamePad : GameComponent
    {
        public const int A = 0;
        public const int B = 1;
        public const int Back = 4;
        public const int Start = 6;
        public const int LeftShoulder = 9;
        public const int RightShoulder = 10;
        public const int DPadUp = 11;
        public const int DPadDown = 12;
        public const int DPadLeft = 13;
        public const int DPadRight = 14;
        const int LeftTriggerAxis = 4;
        const int RightTriggerAxis = 5;

        static readonly Keys[] keys = { Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.Enter, Keys.Z, Keys.X, Keys.Q, Keys.E, Keys.Escape };
        static readonly int[] buttons = { DPadUp, DPadDown, DPadLeft, DPadRight, Start, A, B, LeftShoulder, RightShoulder, Back };

        readonly IntPtr joystick;
        KeyboardState previousKeys;

        public VirtualGamePad(Game game) : base(game)
        {
            // 1 = game controller: 6 axes, 15 buttons, no hats, in SDL's controller order.
            joystick = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
            SDL_JoystickSetVirtualAxis(joystick, LeftTriggerAxis, short.MinValue);
            SDL_JoystickSetVirtualAxis(joystick, RightTriggerAxis, short.MinValue);
            SDL_JoystickUpdate();
        }

        public void SetButton(int button, bool pressed)
        {
            SDL_JoystickSetVirtualButton(joystick, button, (byte)(pressed ? 1 : 0));
            SDL_JoystickUpdate();
        }

        public void SetLeftTrigger(bool pressed)
        {
            SDL_JoystickSetVirtualAxis(joystick, LeftTriggerAxis, pressed ? short.MaxValue : short.MinValue);
            SDL_JoystickUpdate();
        }

        // A key sets its button when it goes down or up, so a button that a test holds stays held.
        public override void Update(GameTime gameTime)
        {
            KeyboardState keysNow = Keyboard.GetState();
            for (int i = 0; i < keys.Length; i++)
            {
                if (keysNow.IsKeyDown(keys[i]) != previousKeys.IsKeyDown(keys[i]))
                    SetButton(buttons[i], keysNow.IsKeyDown(keys[i]));
            }
            if (keysNow.IsKeyDown(Keys.M) != previousKeys.IsKeyDown(Keys.M))
                SetLeftTrigger(keysNow.IsKeyDown(Keys.M));
            previousKeys = keysNow;
            base.Update(gameTime);
        }

        const string Sdl = "libSDL2-2.0.so.0";

        [DllImport(Sdl)]
        static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);

        [DllImport(Sdl)]
        static extern IntPtr SDL_JoystickOpen(int deviceIndex);

        [DllImport(Sdl)]
        static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        [DllImport(Sdl)]
        static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        [DllImport(Sdl)]
        static extern void SDL_JoystickUpdate();
    }
}
