using System;

namespace Aktivacija
{
    public static class Enumeratori
    {
        public static class UtilEnum
        {
            /// <summary>
            /// Ime vrijednosti enumeracije kakvo ide u adresu servisa, npr. Direction.Ulazno daje "Ulazno".
            /// </summary>
            public static string GetName(Enum vrijednost)
            {
                return Enum.GetName(vrijednost.GetType(), vrijednost);
            }
        }
    }
}
