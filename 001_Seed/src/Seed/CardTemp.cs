/*
 * Plain data holder pairing an integer id with a state.
 */
namespace Seed
{
    public class CardTemp
    {
        public int id;
        public int state;
    }
}
