// Stand-in for the board's library Microsoft.SPOT (NETMF), which exists only on the board.
// Only the members the board program calls are here.
namespace Microsoft.SPOT
{
    using System;
    using System.Resources;

    public static class Debug
    {
        /// <summary>
        /// The board's debug output; here it is standard error.
        /// </summary>
        public static void Print(string text)
        {
            Console.Error.WriteLine(text);
        }
    }

    public static class ResourceUtility
    {
        /// <summary>
        /// Looks the resource id up by its name in the given ResourceManager.
        /// </summary>
        public static object GetObject(ResourceManager rm, Enum id)
        {
            return rm.GetObject(id.ToString());
        }
    }
}
