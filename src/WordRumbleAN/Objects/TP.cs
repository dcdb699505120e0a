/*
 * Declares a class whose only member is an empty constructor.
 */
namespace WordRumbleAN.Objects
{
    class TP
    {
        public TP()
        {

        }
    }
}
