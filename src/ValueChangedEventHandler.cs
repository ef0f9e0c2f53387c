/*
 * Holds a delegate type for notifications that pass only the sender.
 */
namespace Digijay
{
    public delegate void ValueChangedEventHandler(object Sender);
}
