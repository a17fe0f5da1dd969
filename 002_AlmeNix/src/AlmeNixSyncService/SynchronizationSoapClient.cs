namespace AlmeNix.AlmeNixSyncService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SynchronizationSoapClient : System.ServiceModel.ClientBase<SynchronizationSoap>, SynchronizationSoap {
        
        public SynchronizationSoapClient() {
        }
        
        public SynchronizationSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SynchronizationSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SynchronizationSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SynchronizationSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public int UpisiRacunUgostiteljstvo(long customerId, long warehouseId, System.Data.DataTable racuni, System.Data.DataTable stavke)
        {
            return base.Channel.UpisiRacunUgostiteljstvo(customerId, warehouseId, racuni, stavke);
        }

        public int UpisiPonudaUgostiteljstvo(long customerId, long warehouseId, System.Data.DataTable racuni, System.Data.DataTable stavke)
        {
            return base.Channel.UpisiPonudaUgostiteljstvo(customerId, warehouseId, racuni, stavke);
        }

        public int UpisiNarudzbeUgostiteljstvo(long customerId, long warehouseId, System.Data.DataTable racuni, System.Data.DataTable stavke)
        {
            return base.Channel.UpisiNarudzbeUgostiteljstvo(customerId, warehouseId, racuni, stavke);
        }

        public int UpisiAzurirajStanjeSkladista(long customerId, long warehouseId, System.Data.DataTable stanjeSkladista)
        {
            return base.Channel.UpisiAzurirajStanjeSkladista(customerId, warehouseId, stanjeSkladista);
        }

        public int UpisiRacun(long customerId, long warehouseId, System.Data.DataTable racuni, System.Data.DataTable stavkeMaterijali, System.Data.DataTable stavkeRadovi)
        {
            return base.Channel.UpisiRacun(customerId, warehouseId, racuni, stavkeMaterijali, stavkeRadovi);
        }

        public int UpisiPonudu(long customerId, long warehouseId, System.Data.DataTable ponude, System.Data.DataTable stavkeMaterijali, System.Data.DataTable stavkeRadovi)
        {
            return base.Channel.UpisiPonudu(customerId, warehouseId, ponude, stavkeMaterijali, stavkeRadovi);
        }

        public int UpisiPrimkuMedjuskladisnicuOtpremnicu(long customerId, long warehouseId, System.Data.DataTable primke, System.Data.DataTable stavke)
        {
            return base.Channel.UpisiPrimkuMedjuskladisnicuOtpremnicu(customerId, warehouseId, primke, stavke);
        }

        public int UpisiInventuru(long customerId, long warehouseId, System.Data.DataTable inventura, System.Data.DataTable stavke)
        {
            return base.Channel.UpisiInventuru(customerId, warehouseId, inventura, stavke);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpisiUTablicuMenuSastavniceResponse SynchronizationSoap.UpisiUTablicuMenuSastavnice(UpisiUTablicuMenuSastavniceRequest request) {
            return base.Channel.UpisiUTablicuMenuSastavnice(request);
        }
        
        public int UpisiUTablicuMenuSastavnice(long customerId, string tableName, System.Data.DataTable podaci, System.Nullable<long> wareHouseId) {
            UpisiUTablicuMenuSastavniceRequest inValue = new UpisiUTablicuMenuSastavniceRequest();
            inValue.customerId = customerId;
            inValue.tableName = tableName;
            inValue.podaci = podaci;
            inValue.wareHouseId = wareHouseId;
            UpisiUTablicuMenuSastavniceResponse retVal = ((SynchronizationSoap)(this)).UpisiUTablicuMenuSastavnice(inValue);
            return retVal.UpisiUTablicuMenuSastavniceResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpisiUTablicuSastavniceResponse SynchronizationSoap.UpisiUTablicuSastavnice(UpisiUTablicuSastavniceRequest request) {
            return base.Channel.UpisiUTablicuSastavnice(request);
        }
        
        public int UpisiUTablicuSastavnice(long customerId, string tableName, System.Data.DataTable podaci, System.Nullable<long> wareHouseId) {
            UpisiUTablicuSastavniceRequest inValue = new UpisiUTablicuSastavniceRequest();
            inValue.customerId = customerId;
            inValue.tableName = tableName;
            inValue.podaci = podaci;
            inValue.wareHouseId = wareHouseId;
            UpisiUTablicuSastavniceResponse retVal = ((SynchronizationSoap)(this)).UpisiUTablicuSastavnice(inValue);
            return retVal.UpisiUTablicuSastavniceResult;
        }

        public int UpisiUTablicuNabavneCijene(long customerId, long wareHouseId, System.Data.DataTable podaci)
        {
            return base.Channel.UpisiUTablicuNabavneCijene(customerId, wareHouseId, podaci);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpisiUTablicuSifranteResponse SynchronizationSoap.UpisiUTablicuSifrante(UpisiUTablicuSifranteRequest request) {
            return base.Channel.UpisiUTablicuSifrante(request);
        }
        
        public int UpisiUTablicuSifrante(long customerId, string tableName, string tableIdFieldName, bool isIDString, System.Data.DataTable podaci, System.Nullable<long> wareHouseId) {
            UpisiUTablicuSifranteRequest inValue = new UpisiUTablicuSifranteRequest();
            inValue.customerId = customerId;
            inValue.tableName = tableName;
            inValue.tableIdFieldName = tableIdFieldName;
            inValue.isIDString = isIDString;
            inValue.podaci = podaci;
            inValue.wareHouseId = wareHouseId;
            UpisiUTablicuSifranteResponse retVal = ((SynchronizationSoap)(this)).UpisiUTablicuSifrante(inValue);
            return retVal.UpisiUTablicuSifranteResult;
        }

        public int UpisiUTablicu(long customerId, string tableName, System.Data.DataTable podaci)
        {
            return base.Channel.UpisiUTablicu(customerId, tableName, podaci);
        }

        public int CheckIfTableExists(string tableName)
        {
            return base.Channel.CheckIfTableExists(tableName);
        }

        public int ExecuteNonQuerySQL(string SQL)
        {
            return base.Channel.ExecuteNonQuerySQL(SQL);
        }

        public string SendMail(string message)
        {
            return base.Channel.SendMail(message);
        }

        public int PrijavaRadnje(string OIB, string VAT_ID, string VAT_ID_OTHER, string naziv, string ulica, string kucniBroj, string brojPoste, string grad, string pogon, string adresaPogona, string OPP, string OPP_VP, string ONU, string ONU_VP, bool uSustavuPDVa, System.DateTime datumIstekaLicence, System.DateTime datumPrijave, string partner)
        {
            return base.Channel.PrijavaRadnje(OIB, VAT_ID, VAT_ID_OTHER, naziv, ulica, kucniBroj, brojPoste, grad, pogon, adresaPogona, OPP, OPP_VP, ONU, ONU_VP, uSustavuPDVa, datumIstekaLicence, datumPrijave, partner);
        }

        public int PrijavaRadnjeWithVersion(string OIB, string VAT_ID, string VAT_ID_OTHER, string naziv, string ulica, string kucniBroj, string brojPoste, string grad, string pogon, string adresaPogona, string OPP, string OPP_VP, string ONU, string ONU_VP, bool uSustavuPDVa, System.DateTime datumIstekaLicence, System.DateTime datumPrijave, string partner, string programVersion, string osVersion)
        {
            return base.Channel.PrijavaRadnjeWithVersion(OIB, VAT_ID, VAT_ID_OTHER, naziv, ulica, kucniBroj, brojPoste, grad, pogon, adresaPogona, OPP, OPP_VP, ONU, ONU_VP, uSustavuPDVa, datumIstekaLicence, datumPrijave, partner, programVersion, osVersion);
        }

        public int PrijavaRadnjeWithVersionAndActCode(string OIB, string VAT_ID, string VAT_ID_OTHER, string naziv, string ulica, string kucniBroj, string brojPoste, string grad, string pogon, string adresaPogona, string OPP, string OPP_VP, string ONU, string ONU_VP, bool uSustavuPDVa, System.DateTime datumIstekaLicence, System.DateTime datumPrijave, string partner, string programVersion, string osVersion, string actCode)
        {
            return base.Channel.PrijavaRadnjeWithVersionAndActCode(OIB, VAT_ID, VAT_ID_OTHER, naziv, ulica, kucniBroj, brojPoste, grad, pogon, adresaPogona, OPP, OPP_VP, ONU, ONU_VP, uSustavuPDVa, datumIstekaLicence, datumPrijave, partner, programVersion, osVersion, actCode);
        }

        public System.Data.DataTable GetMessages()
        {
            return base.Channel.GetMessages();
        }

        public System.Data.DataTable GetMessagesByLanguageAndType(string language, string appType)
        {
            return base.Channel.GetMessagesByLanguageAndType(language, appType);
        }

        public string BlockedList(string token)
        {
            return base.Channel.BlockedList(token);
        }
    }
}
