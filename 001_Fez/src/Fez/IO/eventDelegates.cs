/*
 * Callback types for the host's message-received and stopped events.
 */
namespace Fez.IO
{
    public delegate void MessageFunc( string value );
    public delegate void Action();
}
