/*
 * Mutable state object with public fields: many boolean flags, nine EventiRange lists and the ctKo
 * counter. Whoever holds the instance reads and sets these fields directly, with no locking or
 * validation.
 */
using System.Collections.Generic;

namespace PrilaZa.Models.Programmazione
{
    public class ChecksContainer
    {
        public bool readOkDescrizione;
        public bool readOkAree;
        public bool readOkScenari;
        public bool readOkTC;
        public bool readOkSirena;
        public bool readOkTelefoni;
        public bool readOkWireless;
        /// <summary>
        /// Neither this field nor readWirelessOk is set in the constructor, but, like every bool
        /// field, each starts out false.
        /// </summary>
        public bool readOkNonWireless;
        public bool readWirelessOk;
        public bool readOkRadioChiavi;
        public bool readOkKeyserial;
        public bool readOkIcone;
        public bool readOkPIN;
        public bool readOkWifi;
        public bool isProgrammazioneTelefoni;
        public bool isProgrammazioneTCOut;
        public bool hasExternalTransceiver;
        public bool needsLanguageProgramming;
        /// <summary>
        /// The constructor creates each of the nine lists empty, so callers can Add to them without
        /// a null check unless a list is replaced.
        /// </summary>
        public List<EventiRange> lstInserimenti;
        public List<EventiRange> lstGuasti;
        public List<EventiRange> lstEsclusioni;
        public List<EventiRange> lstAllarmi;
        public List<EventiRange> lstDisinserimenti;
        public List<EventiRange> lstSabotaggi;
        public List<EventiRange> lstEventiRipristino;
        public List<EventiRange> lstEventiPeriodici;
        public List<EventiRange> lstEmergencyCall;
        public bool isAllarmiLetti;
        public bool isSabotaggiLetti;
        public bool isInserimentiLetti;
        public bool isDisinserimentiLetti;
        public bool isGuastiLetti;
        public bool isEsclusioniLetti;
        public bool isEventiRipristinoLetti;
        public bool isEventiPeriodiciLetti;
        public bool isEmergencyCallLetti;
        /// <summary>
        /// Starts at 0, and nothing in this class changes it.
        /// </summary>
        public int ctKo;

        /// <summary>
        /// The bool and int assignments repeat C# defaults; only the nine list allocations change
        /// the starting state. A new instance therefore has all flags false, all lists empty and
        /// ctKo at 0.
        /// </summary>
        public ChecksContainer()
        {
            readOkDescrizione = false;
            readOkAree = false;
            readOkScenari = false;
            readOkTC = false;
            readOkSirena = false;
            readOkTelefoni = false;
            readOkWireless = false;
            readOkRadioChiavi = false;
            readOkIcone = false;
            readOkPIN = false;
            readOkWifi = false;
            readOkKeyserial = false;
            isProgrammazioneTelefoni = false;
            isProgrammazioneTCOut = false;
            hasExternalTransceiver = false;
            needsLanguageProgramming = false;

            lstInserimenti = new List<EventiRange>();
            lstGuasti = new List<EventiRange>();
            lstEsclusioni = new List<EventiRange>();
            lstAllarmi = new List<EventiRange>();
            lstDisinserimenti = new List<EventiRange>();
            lstSabotaggi = new List<EventiRange>();
            lstEventiRipristino = new List<EventiRange>();
            lstEventiPeriodici = new List<EventiRange>();
            lstEmergencyCall = new List<EventiRange>();
            isAllarmiLetti = false;
            isSabotaggiLetti = false;
            isInserimentiLetti = false;
            isDisinserimentiLetti = false;
            isGuastiLetti = false;
            isEsclusioniLetti = false;
            isEventiRipristinoLetti = false;
            isEventiPeriodiciLetti = false;
            isEmergencyCallLetti = false;
            ctKo = 0;
        }
    }
}
