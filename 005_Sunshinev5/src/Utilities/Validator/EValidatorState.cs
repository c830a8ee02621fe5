/*
 * Validator states with IDLE at 0, so default(EValidatorState) is IDLE.
 */
namespace Sunshine_v5.Utilities.Validator
{
    public enum EValidatorState
    {
        IDLE = 0x00,
        BUSY = 0x01
    };
}
