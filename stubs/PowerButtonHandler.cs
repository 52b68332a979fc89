// Stand-in for PowerButtonOverride.PowerButtonHandler, the Nomad's power button hook.
// This machine has no power button to hook: the handler keeps what the program asks of it
// (hooked, suspend and backlight toggle disabled) and nothing else happens.
namespace PowerButtonOverride
{
    public class PowerButtonHandler
    {
        public bool Hooked { get; private set; }
        public bool DisablePowerButtonSuspend { get; set; }
        public bool DisableBacklightToggle { get; set; }

        public void HookPowerButton() { Hooked = true; }
        public void UnhookPowerButton() { Hooked = false; }
    }
}
