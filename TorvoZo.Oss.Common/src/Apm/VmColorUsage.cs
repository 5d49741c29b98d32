/*
 * Names three color roles: one-touch background, multi-step background and text.
 */
namespace TorvoZo.Oss.Common.Apm
{
    public enum VmColorUsage
    {
        /// <summary>
        /// Being first, this member is the enum's default value, zero.
        /// </summary>
        OneTouchBackground,
        MultiStepBackground,
        MultiStepText,
    }
}
