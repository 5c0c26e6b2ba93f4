/*
 * Defines four work regime values, the last of them being Demo.
 */
namespace SonPRG2M
{
    public enum WorkRegime
    {
        ID0091, ID0100, ID01B1, Demo
    }
}
