// Stand-in for the Lync client SDK (Microsoft.Lync.Model): the enums FezTerm uses.
namespace Microsoft.Lync.Model
{
    public enum ContactInformationType
    {
        Activity,
        Availability
    }

    public enum PublishableContactInformationType
    {
        Availability,
        PersonalNote
    }

    public enum ContactAvailability
    {
        Busy = 6500
    }

    public enum ContactSubscriptionRefreshRate
    {
        Normal
    }
}
