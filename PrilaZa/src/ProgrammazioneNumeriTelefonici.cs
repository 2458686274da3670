/*
 * Holds the phone-number programming as plain data: two polling periods, programming and polling
 * flags, and a list of NumeroTelefonico destinations. Each destination carries its number, IP or
 * URL, ports, key, encryption, channel and type, the call types it handles, and one matching flag
 * for each event category and for its restore. The types compute nothing; the constructors only
 * set starting values.
 */
using System.Collections.Generic;

namespace PrilaZa
{
    public class ProgrammazioneNumeriTelefonici
    {
        /// <summary>
        /// Starts as not programmed (false rather than null), with an empty number list so callers
        /// can add entries without a null check.
        /// </summary>
        public ProgrammazioneNumeriTelefonici()
        {
            this.IsProgrammata = false;
            this.LstNumeriTelefonici = new List<NumeroTelefonico>();
        }
        /// <summary>
        /// The two polling periods and the two polling flags are not set by the constructor, so
        /// they stay null until assigned.
        /// </summary>
        public int? PeriodoPollingSIAIP_LAN { get; set; }
        public int? PeriodoPollingSIAIP_Nexus { get; set; }
        public bool? IsProgrammata { get; set; }

        public bool? IsAttivoPollingNexus { get; set; }
        public bool? IsAttivoPollingLAN { get; set; }

        public List<NumeroTelefonico> LstNumeriTelefonici { get; set; }

        public class NumeroTelefonico
        {
            /// <summary>
            /// Strings start empty and enums start at Sconosciuto. IsURL and ReceivesSMS are not
            /// set and so are false, and PortaNexus stays null.
            /// </summary>
            public NumeroTelefonico()
            {
                this.Descrizione = string.Empty;
                this.Numero = string.Empty;
                this.CodiceCliente = string.Empty;
                this.IndirizzoIP_URL = string.Empty;
                this.Chiave = string.Empty;
                this.ChiaveLenght = 0;
                this.IsHex = false;
                // IsVisible is the only flag here that starts true.
                this.IsVisible = true;
                this.IsPollingEnabled = false;
                this.IsAlternaCanaliEnabled = false;
                this.IsBeingDeleted = false;
                this.Porta = string.Empty;
                this.TipoCriptazione = CriptazioneTipoType.Sconosciuto;
                this.TipoCanale = CanaleTipoType.Sconosciuto;
                this.TipoNumeroTelefonico = NumeroTelefonicoTipoType.Sconosciuto;

                this.LstTipologieChiamateNumeroTelefonico = new List<NumeroTelefonicoTipologieChiamateType>();
            }

            public string Descrizione { get; set; }
            public string Numero { get; set; }
            public string CodiceCliente { get; set; }
            public bool IsURL { get; set; }
            public string IndirizzoIP_URL { get; set; }
            public string Porta { get; set; }
            public string PortaNexus { get; set; }
            public string Chiave { get; set; }

            /// <summary>
            /// Starts at 0 whatever Chiave holds; nothing in this class keeps the two in step.
            /// </summary>
            public int ChiaveLenght { get; set; }

            public bool IsHex { get; set; }
            public bool IsVisible { get; set; }
            //True if enabled for polling
            public bool IsPollingEnabled { get; set; }
            //True if canali alternati option is selected
            public bool IsAlternaCanaliEnabled { get; set; }
            public bool ReceivesSMS { get; set; }
            public List<NumeroTelefonicoTipologieChiamateType> LstTipologieChiamateNumeroTelefonico { get; set; }

            public CriptazioneTipoType TipoCriptazione { get; set; }
            public CanaleTipoType TipoCanale { get; set; }

            public bool IsBeingDeleted { get; set; }
            public NumeroTelefonicoTipoType TipoNumeroTelefonico { get; set; }

            /// <summary>
            /// This and the matching flags below are public fields, not properties, and each is
            /// initialised where it is declared. Xamarin data binding reads only properties, so
            /// they cannot be bound directly.
            /// </summary>
            public List<int> OriginalEventIndexes = new List<int>();

            /// <summary>
            /// Sixteen matching flags cover eight event categories (alarm, tamper, fault, arming,
            /// disarming, bypassing, emergency, periodic), each with a restore twin. Every one
            /// starts true.
            /// </summary>
            public bool AlarmEventsMatching = true;

            public bool AlarmRestoreEventsMatching = true;

            public bool TamperEventsMatching = true;

            public bool TamperRestoreEventsMatching = true;

            public bool FaultEventsMatching = true;

            public bool FaultRestoreEventsMatching = true;

            public bool ArmingEventsMatching = true;

            public bool ArmingRestoreEventsMatching = true;

            public bool DisarmingEventsMatching = true;

            public bool DisarmingRestoreEventsMatching = true;

            public bool BypassingEventsMatching = true;

            public bool BypassingRestoreEventsMatching = true;

            public bool EmergencyEventsMatching = true;

            public bool EmergencyRestoreEventsMatching = true;

            public bool PeriodicEventsMatching = true;

            public bool PeriodicRestoreEventsMatching = true;
        }
    }
}
