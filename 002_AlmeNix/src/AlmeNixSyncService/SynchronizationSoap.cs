/*
 * Declares the WCF client contract for the SyncCloud SOAP service. XmlSerializer writes each
 * method's arguments as child elements, in declaration order, under a wrapper named after the
 * operation. Most operations use plain parameters. The three table uploads that take a nullable
 * warehouse id instead go through request and response message classes, so that the id can be sent
 * as xsi:nil. Parameter and field names are the element names on the wire, so renaming one changes
 * the XML the service receives.
 */
using System.Data;
using System.ServiceModel;
using System.Xml.Serialization;

namespace AlmeNix.AlmeNixSyncService
{
    /// <summary>
    /// Ugovor SyncCloud servisa (ASMX, SOAP 1.1, namespace http://tempuri.org/): akcija je http://tempuri.org/{operacija},
    /// odgovor {operacija}Response/{operacija}Result; tablice idu kao DataTable (shema + diffgram) kroz XmlSerializer.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "AlmeNixSyncService.SynchronizationSoap")]
    [XmlSerializerFormat(SupportFaults = true)]
    public interface SynchronizationSoap
    {
        /// <summary>
        /// ReplyAction "*" lets WCF accept any action on the reply. The int comes straight from the
        /// service's Result element, and the service sets its meaning. The customer and warehouse
        /// ids go first, then the header table and the item table.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/UpisiRacunUgostiteljstvo", ReplyAction = "*")]
        int UpisiRacunUgostiteljstvo(long customerId, long warehouseId, DataTable racuni, DataTable stavke);

        /// <summary>
        /// Same shape as UpisiRacunUgostiteljstvo, differing only in action and wrapper element
        /// name.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/UpisiPonudaUgostiteljstvo", ReplyAction = "*")]
        int UpisiPonudaUgostiteljstvo(long customerId, long warehouseId, DataTable racuni, DataTable stavke);

        [OperationContract(Action = "http://tempuri.org/UpisiNarudzbeUgostiteljstvo", ReplyAction = "*")]
        int UpisiNarudzbeUgostiteljstvo(long customerId, long warehouseId, DataTable racuni, DataTable stavke);

        [OperationContract(Action = "http://tempuri.org/UpisiAzurirajStanjeSkladista", ReplyAction = "*")]
        int UpisiAzurirajStanjeSkladista(long customerId, long warehouseId, DataTable stanjeSkladista);

        /// <summary>
        /// Documents with materials and works send two item tables after the header table, and
        /// racuni, stavkeMaterijali, stavkeRadovi is also the element order on the wire.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/UpisiRacun", ReplyAction = "*")]
        int UpisiRacun(long customerId, long warehouseId, DataTable racuni, DataTable stavkeMaterijali, DataTable stavkeRadovi);

        [OperationContract(Action = "http://tempuri.org/UpisiPonudu", ReplyAction = "*")]
        int UpisiPonudu(long customerId, long warehouseId, DataTable ponude, DataTable stavkeMaterijali, DataTable stavkeRadovi);

        [OperationContract(Action = "http://tempuri.org/UpisiPrimkuMedjuskladisnicuOtpremnicu", ReplyAction = "*")]
        int UpisiPrimkuMedjuskladisnicuOtpremnicu(long customerId, long warehouseId, DataTable primke, DataTable stavke);

        [OperationContract(Action = "http://tempuri.org/UpisiInventuru", ReplyAction = "*")]
        int UpisiInventuru(long customerId, long warehouseId, DataTable inventura, DataTable stavke);

        /// <summary>
        /// Takes a message class instead of plain parameters. The request's fields, sorted by
        /// Order, form the body, and the response's single field carries the result.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/UpisiUTablicuMenuSastavnice", ReplyAction = "*")]
        UpisiUTablicuMenuSastavniceResponse UpisiUTablicuMenuSastavnice(UpisiUTablicuMenuSastavniceRequest request);

        [OperationContract(Action = "http://tempuri.org/UpisiUTablicuSastavnice", ReplyAction = "*")]
        UpisiUTablicuSastavniceResponse UpisiUTablicuSastavnice(UpisiUTablicuSastavniceRequest request);

        /// <summary>
        /// Here the parameter is spelled wareHouseId, unlike warehouseId above. Element names are
        /// case-sensitive, so each must keep the spelling the service declares.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/UpisiUTablicuNabavneCijene", ReplyAction = "*")]
        int UpisiUTablicuNabavneCijene(long customerId, long wareHouseId, DataTable podaci);

        [OperationContract(Action = "http://tempuri.org/UpisiUTablicuSifrante", ReplyAction = "*")]
        UpisiUTablicuSifranteResponse UpisiUTablicuSifrante(UpisiUTablicuSifranteRequest request);

        [OperationContract(Action = "http://tempuri.org/UpisiUTablicu", ReplyAction = "*")]
        int UpisiUTablicu(long customerId, string tableName, DataTable podaci);

        [OperationContract(Action = "http://tempuri.org/CheckIfTableExists", ReplyAction = "*")]
        int CheckIfTableExists(string tableName);

        [OperationContract(Action = "http://tempuri.org/ExecuteNonQuerySQL", ReplyAction = "*")]
        int ExecuteNonQuerySQL(string SQL);

        [OperationContract(Action = "http://tempuri.org/SendMail", ReplyAction = "*")]
        string SendMail(string message);

        /// <summary>
        /// The three registration operations share the same 18 leading parameters. WithVersion
        /// appends programVersion and osVersion, and WithVersionAndActCode then appends actCode.
        /// Both DateTime values are sent as xs:dateTime.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/PrijavaRadnje", ReplyAction = "*")]
        int PrijavaRadnje(string OIB, string VAT_ID, string VAT_ID_OTHER, string naziv, string ulica, string kucniBroj, string brojPoste, string grad, string pogon, string adresaPogona, string OPP, string OPP_VP, string ONU, string ONU_VP, bool uSustavuPDVa, System.DateTime datumIstekaLicence, System.DateTime datumPrijave, string partner);

        [OperationContract(Action = "http://tempuri.org/PrijavaRadnjeWithVersion", ReplyAction = "*")]
        int PrijavaRadnjeWithVersion(string OIB, string VAT_ID, string VAT_ID_OTHER, string naziv, string ulica, string kucniBroj, string brojPoste, string grad, string pogon, string adresaPogona, string OPP, string OPP_VP, string ONU, string ONU_VP, bool uSustavuPDVa, System.DateTime datumIstekaLicence, System.DateTime datumPrijave, string partner, string programVersion, string osVersion);

        [OperationContract(Action = "http://tempuri.org/PrijavaRadnjeWithVersionAndActCode", ReplyAction = "*")]
        int PrijavaRadnjeWithVersionAndActCode(string OIB, string VAT_ID, string VAT_ID_OTHER, string naziv, string ulica, string kucniBroj, string brojPoste, string grad, string pogon, string adresaPogona, string OPP, string OPP_VP, string ONU, string ONU_VP, bool uSustavuPDVa, System.DateTime datumIstekaLicence, System.DateTime datumPrijave, string partner, string programVersion, string osVersion, string actCode);

        /// <summary>
        /// The returned DataTable is rebuilt from the schema it carries, so its columns are
        /// whatever the service sends.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/GetMessages", ReplyAction = "*")]
        DataTable GetMessages();

        [OperationContract(Action = "http://tempuri.org/GetMessagesByLanguageAndType", ReplyAction = "*")]
        DataTable GetMessagesByLanguageAndType(string language, string appType);

        /// <summary>
        /// Returns plain text. Activation.provjeraBlokiranosti takes such a list as text, splits it
        /// on ';' and matches the entries against FISKAL_OIB and CUSTOMER_ID.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/BlockedList", ReplyAction = "*")]
        string BlockedList(string token);
    }

    // Omotnice operacija s wareHouseId koji smije biti prazan (xsi:nil).

    [MessageContract(WrapperName = "UpisiUTablicuMenuSastavnice", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpisiUTablicuMenuSastavniceRequest
    {
        /// <summary>
        /// Order 0 to 3 fixes the element sequence inside the wrapper.
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)] public long customerId;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)] public string tableName;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 2)] public DataTable podaci;
        /// <summary>
        /// With IsNullable set, a null long? is written as an element with xsi:nil="true" instead
        /// of being left out.
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 3)] [XmlElement(IsNullable = true)] public long? wareHouseId;
    }

    [MessageContract(WrapperName = "UpisiUTablicuMenuSastavniceResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpisiUTablicuMenuSastavniceResponse
    {
        /// <summary>
        /// The field name must match the service's result element; otherwise the reply element is
        /// not matched and the field stays 0.
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)] public int UpisiUTablicuMenuSastavniceResult;
    }

    [MessageContract(WrapperName = "UpisiUTablicuSastavnice", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpisiUTablicuSastavniceRequest
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)] public long customerId;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)] public string tableName;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 2)] public DataTable podaci;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 3)] [XmlElement(IsNullable = true)] public long? wareHouseId;
    }

    [MessageContract(WrapperName = "UpisiUTablicuSastavniceResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpisiUTablicuSastavniceResponse
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)] public int UpisiUTablicuSastavniceResult;
    }

    [MessageContract(WrapperName = "UpisiUTablicuSifrante", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpisiUTablicuSifranteRequest
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)] public long customerId;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 1)] public string tableName;
        /// <summary>
        /// tableIdFieldName and isIDString sit between tableName and podaci, so this request's
        /// order differs from the other two and wareHouseId moves to Order 5.
        /// </summary>
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 2)] public string tableIdFieldName;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 3)] public bool isIDString;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 4)] public DataTable podaci;
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 5)] [XmlElement(IsNullable = true)] public long? wareHouseId;
    }

    [MessageContract(WrapperName = "UpisiUTablicuSifranteResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpisiUTablicuSifranteResponse
    {
        [MessageBodyMember(Namespace = "http://tempuri.org/", Order = 0)] public int UpisiUTablicuSifranteResult;
    }
}
