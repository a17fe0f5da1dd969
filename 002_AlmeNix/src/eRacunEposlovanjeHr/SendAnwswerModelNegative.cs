/*
 * Carries an error text and its details as two settable strings.
 */
namespace AlmeNix.eRacunEposlovanjeHr
{
    [System.Serializable]
    public class SendAnwswerModelNegative
    {
        public string Error { get; set; }
        public string Details { get; set; }
    }
}
