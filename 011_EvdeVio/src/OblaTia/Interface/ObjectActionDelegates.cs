/*
 * Event-handler signatures that pair a sender with box-area, mark or preference event arguments.
 */
namespace OblaTia.Interface
{
    public delegate void ObjectChangeBoxAreaAction(object sender, ChangeBoxAreaEventArgs e);

    public delegate void ObjectMarkAction(object sender, OptionMarkEventArgs e);

    public delegate void ObjectPreferenceAction(object sender, PreferenceEventArgs e);
}
