using System;


namespace PrilaZa.Program{
    public partial class general{
        
	// INIZIO COSTANTI RELATIVE ALLE VERSIONI DI SOFTWARE
	public static void InizializzaVariabili_1(byte TipoCentrale, System.String Firmware)
	{
		// Only the four panel types with a case below get their limits and offsets set here. Any
		// other TipoCentrale skips the whole switch, so every field keeps the value from an
		// earlier call (or its default), and only the assignments after the switch run.
		switch (TipoCentrale)
		{
			//VERSIONE SOFTWARE 1.03 MINI EX
			case (byte)Costanti_versioni.VER_1_03_ME:
				//numero max messaggi
				MAX_NUM_MESSAGGI = 500;
				//grandezza della memoria dati
				SIZE_DATA_FLASH = 4325376;

				//numero max tipi telefonici
				MAX_NUM_TIPI_TELEFONICI = 12;
				//numero max tipi inserimento
				MAX_NUM_TIPI_INSERIMENTO = 5; //inserimento totale, perimetrale, escluse, si pronta, no pronta
				//numero max maschere uscite
				MAX_NUM_MASK_USCITE = 31;
				//numero max tipi zone
				MAX_NUM_TIPI_ZONE = 12;
				//numero massimo tipi di bilanciamento delle zone
				MAX_NUM_BILANCIAMENTO = 7;
				//numero massimo tipi di bilanciamento delle zone
				MAX_NUM_STATI_BILANCIAMENTO = 5;
				//numero massimo di righe
				MAX_NUM_RIGHE = 16;
				//numero massimo di colonne
				MAX_NUM_COLONNE = 20;
				//numero dati per icona
				MAX_NUM_DATI_ICONA = 42;
				//numero massimo di icone
				MAX_NUM_ICONE = 80;
				//numero max partizioni
				MAX_NUM_PARTIZIONI = SIZE_DATAMESS;
				//dati per partizioni
				MAX_NUM_DATI_PARTIZIONI = SIZE_DATAMESS; //numero dati base + numero messaggi liberi
				//numero max timer
				MAX_NUM_TIMERS = 20;
				//numero di dati per temporizzatore
				MAX_NUM_DATI_TIMERS = 180;
				//numero max dati terminale
				MAX_NUM_DATI_TERMINALI = 12;
				//numero di dati per ogni zona
				MAX_NUM_DATI_ZONE = 11;
				//numero max numeri di telefono
				MAX_NUM_TELEFONO = 15;
				//numero max dati telefono
				MAX_NUM_DATI_TELEFONO = (12 + 8 + 8 + 2 + 1 + 2 + 1);
				//numero max cifre telefono
				MAX_NUM_CIFRE_TELEFONO = 20;
				//numero max eccezioni
				MAX_NUM_EXCEPTIONS = 15;
				//numero giorni settimana
				MAX_NUM_DAYSOFWEEK = 7;
				//numero max maschere evento
				MAX_NUM_MODI_INS = 30;
				//numero dati maschere evento
				MAX_NUM_DATI_MODI_INS = (4 + 14);
				//numero max macro
				MAX_NUM_MACRO = 38;
				//numero massimo chiavi
				MAX_NUM_CHIAVI = 150;
				//numero dati per chiave
				MAX_NUM_DATI_CHIAVI = 22; //22 per ms, 8 per bs251 e 2 oem
				//numero massimo chiavi
				MAX_NUM_CODICI = 50;
				//numero dati per chiave
				MAX_NUM_DATI_CODICI = 128;
				//massimo numero dei tasti di funzione sulle tastiere
				MAX_TASTI_FUNZIONE = 12;
				//massimo numero dei tasti di funzione sulle tastiere
				MAX_TASTI_GENERICI = SIZE_DATAMESS;
				//numero di soglie delle batterie
				MAX_NUM_SOGLIE = 5;
				//max numero terminali
				MAX_NUM_TERMINALI = 16*15;
				//massimo numero di uscite fisse
				MAX_NUM_USCITE_FISSE = 5;
				//massimo numero di terminali logici
				MAX_NUM_TERMINALI_LOGICI = 16*15;
				//massimo numero di terminali logici
				MAX_NUM_TERMINALI_FISICI = 16*15;
				//massimo numero di zone
				MAX_NUM_ZONE = 16*15;
				//massimo numero di zone doubling
				MAX_NUM_ZONE_DOUBLING = 16*15;
				//massimo numero di terminali commerciali
				MAX_NUM_TERMINALI_COMMERCIALI = 60;
				//massimo numero di tastiere per ricevitore
				MAX_NUM_TASTIERE_PER_RICEVITORE = 4;
				//massimo numero di sirene per ricevitore
				MAX_NUM_SIRENE_PER_RICEVITORE = 4;
				//massimo numero di sensori per ricevitore
				MAX_NUM_SENSORI_PER_RICEVITORE = 50;
				//massimo numero di radiochiavi per ricevitore
				MAX_NUM_RADIOCHIAVI_PER_RICEVITORE = 100;
				//massimo numero di intestazioni messaggi
				MAX_NUM_INTESTAZIONI_MESSAGGI = MAX_NUM_TIPI_TELEFONICI; //vedi le CID!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
				//massimo numero di eventi
				MAX_NUM_EVENTI = 4000;
				//massimo numero di eventi liberi
				MAX_NUM_EVENTI_LIBERI = 79;
				//massimo numero di dati per evento
				MAX_NUM_DATI_EVENTI = 32;
				//number of keypads
				MAX_NUM_TASTIERE = SIZE_DATAMESS;
				//number of keypad function keys
				MAX_NUM_F_TASTIERE = 12;
				//number of data per keypad
				MAX_NUM_DATI_TASTIERE = 65;
				//number of proximites
				MAX_NUM_PROXI = 20;
				//number of data per proximity
				MAX_NUM_DATI_PROXI = 20;
				//number of expander
				MAX_NUM_EXPANDER = 40;
				//number of sirens
				MAX_NUM_SIRENE = SIZE_DATAMESS;
				//massimo numero di sensori video
				MAX_NUM_SENSORIVIDEO = 4;
				//number of int evento
				MAX_NUM_INT_EVENTI = 103;
				//numero massimo di eventi loggabili
				MAX_NUM_LOGGER = 4000;
				//numero di dati per ogni evento
				MAX_NUM_DATI_LOGGER = 9;
				//numero di dati per pattern
				MAX_NUM_DATI_PATTERN = 7;
				//numero di dati per termostato
				MAX_NUM_DATI_TERMOSTATO = 195;
				//numero massimo programmabili
				MAX_NUM_PROGRAMMABILE = 30;
				//inizializzazione dati
				MESS_LIBERI = 165; //inizializzazione dati
				// The MESS_* values are the same in all four cases. Only the limits and the event
				// offsets built from them differ between panel types.
				MESS_MODIINS = 30; //inizializzazione dati
				MESS_MACRO = 37; //inizializzazione dati
				MESS_FREE1 = 8; //inizializzazione dati
				MESS_BASE = 25; //inizializzazione dati
				MESS_FREE2 = 5; //inizializzazione dati
				MESS_CASELLAVOCALE = 0; //inizializzazione dati
				MESS_ZONE = 100; //inizializzazione dati
				MESS_PARTIZIONI = 15; //inizializzazione dati
				// MESS_CODICI and MESS_CHIAVI take SIZE_DATAMESS rather than a literal, so
				// changing that field changes them in every case.
				MESS_CODICI = SIZE_DATAMESS; //inizializzazione dati
				MESS_CHIAVI = SIZE_DATAMESS; //inizializzazione dati
				MESS_TASTIERE = 5; //inizializzazione dati
				MESS_PROXI = 5; //inizializzazione dati
				MESS_SUPERTASTI = 3; //inizializzazione dati
				MESS_FREE3 = 7; //inizializzazione dati
				MESS_BASE2 = 0; //inizializzazione dati
				MESS_UTENTE = 0; //inizializzazione dati
				MESS_EVENTO = 65; //inizializzazione dati
				MESS_FREE4 = 8; //inizializzazione dati
				MESS_LIBERI2 = 15; //inizializzazione dati

				//modalità programma
				PROGRAM_MODE = 1;
				// PART_AUTORESET, PART_SELF_ARM and PART_RESET_TEL are consecutive (5, 6, 7) and
				// the same in all four cases.
				PART_AUTORESET = 5;
				PART_SELF_ARM = 6;
				PART_RESET_TEL = 7;

				//numero massimo sensori bs200
				MAX_NUM_SENSORI_RICEVITORE = 50;

				//numero massimo sensori bs200
				MAX_NUM_SMARTLINK = 1;

				//numero di dati per ogni chiave
				MAX_NUM_DATI_CHIAVI_CRIPT = 32;
				//numero massimo di eventi misti
				MAX_NUM_EV_MISCELANNEA = 68;

				//OFFSET DEGLI EVENTI STATO
				//allarme zona
				ALLARME_ZONA = 0;
				//sabotaggio terminale
				SABOTAGGIO_TERMINALE = ALLARME_ZONA + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING; //rispetto a quella standard dovrebbe essere MAX_NUM_ZONE + MAX_NUM_DT, ma nella vecchia versione non veniva operato lo split sui messaggi
				//allarme_partizione_ins_totale
				ALLARME_PARTIZIONE_INS_TOTALE = SABOTAGGIO_TERMINALE + MAX_NUM_ZONE;
				//allarme_partizione_ins_perimetrale
				ALLARME_PARTIZIONE_INS_PERIMETRALE = ALLARME_PARTIZIONE_INS_TOTALE + MAX_NUM_PARTIZIONI;
				//sabotaggio_partizione
				SABOTAGGIO_PARTIZIONE = ALLARME_PARTIZIONE_INS_PERIMETRALE + MAX_NUM_PARTIZIONI;
				//esclusione_zona
				ESCLUSIONE_ZONA = SABOTAGGIO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//tempo_reale_zona
				TEMPOREALE_ZONA = ESCLUSIONE_ZONA + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING;
				//partizione non pronta inserimento
				PARTIZIONE_NON_PRONTA_INS = TEMPOREALE_ZONA + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING;
				//richiesta inserimento partizione
				RICHIESTA_INS_PARTIZIONE = PARTIZIONE_NON_PRONTA_INS + MAX_NUM_PARTIZIONI;
				//inserimento rapido partizione
				RICHIESTA_INS_PARTIZIONE_STAY = RICHIESTA_INS_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//inserimento efficace in partizione
				INSERIMENTO_EFF_PART = RICHIESTA_INS_PARTIZIONE_STAY + MAX_NUM_PARTIZIONI;
				//inserimento rapido efficace in partizione
				INSERIMENTO_EFF_PART_STAY = INSERIMENTO_EFF_PART + MAX_NUM_PARTIZIONI;
				//disattivazione area
				DISARM_AREA = INSERIMENTO_EFF_PART_STAY + 1;
				//reset partizione
				RESET_PARTIZIONE = DISARM_AREA + MAX_NUM_PARTIZIONI;
				//tempo di uscita partizione
				TEMPO_DI_USCITA_PARTIZIONE = RESET_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//tempo di ingresso partizione
				TEMPO_DI_INGRESSO_PARTIZIONE = TEMPO_DI_USCITA_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//tempo preavviso partizione
				TEMPO_DI_PREAVVISO_PARTIZIONE = TEMPO_DI_INGRESSO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//richiesta straordinario partizione
				RICHIESTA_STRAORDINARIO_PARTIZIONE = TEMPO_DI_PREAVVISO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//campanello partizione
				CAMPANELLO_PARTIZIONE = RICHIESTA_STRAORDINARIO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//forzatura in inserimento partizione
				FORZATURA_PARTIZIONE = CAMPANELLO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//mancato inserimento area
				MANCATO_INS_AREA = FORZATURA_PARTIZIONE +  MAX_NUM_PARTIZIONI;
				//riconoscimento codice utente
				RICONOSCIMENTO_CODICE_UTENTE = MANCATO_INS_AREA + MAX_NUM_PARTIZIONI;
				//riconoscimento chiave valida
				RICONOSCIMENTO_CHIAVE_VALIDA = RICONOSCIMENTO_CODICE_UTENTE + MAX_NUM_CODICI;
				//riconoscimento codice su tastiera
				RICONOSCIMENTO_CODICE_SU_TASTIERA = RICONOSCIMENTO_CHIAVE_VALIDA + MAX_NUM_CHIAVI;
				//riconoscimento chiave su lettore
				RICONOSCIMENTO_CHIAVE_SU_LETTORE = RICONOSCIMENTO_CODICE_SU_TASTIERA + MAX_NUM_TASTIERE;
				//riconoscimento codice su partizione
				RICONOSCIMENTO_CODICE_SU_PARTIZIONE = RICONOSCIMENTO_CHIAVE_SU_LETTORE + MAX_NUM_PROXI;
				//riconoscimento chiave su partizione
				RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE = RICONOSCIMENTO_CODICE_SU_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//telefonata fallita
				TELEFONATA_FALLITA = RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//timer eseguito
				TIMER = TELEFONATA_FALLITA + MAX_NUM_TELEFONO;
				//termostato di tastiera
				TERMOSTATO_TASTIERA = TIMER + MAX_NUM_TIMERS;
				//maschera evento eseguita
				SCENARIO = TERMOSTATO_TASTIERA + MAX_NUM_TASTIERE;
				//programmabile eseguita
				PROGRAMMABILE = SCENARIO + MAX_NUM_MODI_INS;
				//supertasto premuto
				SUPERTASTO = PROGRAMMABILE + MAX_NUM_PROGRAMMABILE;
				//panico
				PANICO = SUPERTASTO + 3;
				//TEST PERIODICI
				TEST_PERIODICI = PANICO + 15;
				//sabotaggio centrale antiapertura
				SABOTAGGIO_CENTRALE_ANTIAPERTURA = TEST_PERIODICI + 4;
				//sabotaggio centrale antistrappo
				SABOTAGGIO_CENTRALE_ANTISTRAPPO = SABOTAGGIO_CENTRALE_ANTIAPERTURA + 1;
				//guasto fusibile zone
				GUASTO_FUSIBILE_ZONE = SABOTAGGIO_CENTRALE_ANTISTRAPPO  + 1;
				//guasto fusibile ibus
				GUASTO_FUSIBILE_IBUS = GUASTO_FUSIBILE_ZONE + 1;
				//batterie inefficienti o assenti
				BATTERIA_INEFF = GUASTO_FUSIBILE_IBUS + 1;
				//mancanza rete elettrica
				MANCANZA_RETE = BATTERIA_INEFF + 1;
				//sabotaggio expander
				SABOTAGGIO_EXPANDER = MANCANZA_RETE + 1;
				//sabotaggio tastiera
				SABOTAGGIO_TASTIERA = SABOTAGGIO_EXPANDER + 1;
				//sabotaggio lettore
				SABOTAGGIO_LETTORE = SABOTAGGIO_TASTIERA + 1;
				//sabotaggio sirena
				SABOTAGGIO_SIRENA = SABOTAGGIO_LETTORE + 1;
				//sabotaggio bus sirene
				SAB_SL_BUS = SABOTAGGIO_SIRENA + 1;
				//sabotaggio monitor
				SABOTAGGIO_V_MONITOR = SAB_SL_BUS + 1;
				//scomparsa expander
				SCOMPARSA_EXPANDER = SABOTAGGIO_V_MONITOR + 1;
				//scomparsa tastiera
				SCOMPARSA_TASTIERA = SCOMPARSA_EXPANDER + 1;
				//scomparsa lettore
				SCOMPARSA_LETTORE = SCOMPARSA_TASTIERA + 1;
				//scomparsa sirena
				SCOMPARSA_SIRENA = SCOMPARSA_LETTORE + 1;
				// scomparsa sirena su bus sirene
				SCO_SL_BUS = SCOMPARSA_SIRENA + 1;
				//scomparsa monitor
				SCOMPARSA_V_MONITOR = SCO_SL_BUS + 1;
				//oscuramento radio
				OSCURAMENTO_RADIO = SCOMPARSA_V_MONITOR + 1;
				//batteria bassa zone wireless
				BATTERIA_BASSA_ZONA_WIRELESS = OSCURAMENTO_RADIO + 1;
				//scomparsa zona wireless
				SCOMPARSA_ZONA_WIRELESS = BATTERIA_BASSA_ZONA_WIRELESS + 1;
				//riconoscimento
				RICONOSCIMENTO = SCOMPARSA_ZONA_WIRELESS + 1;
				//codice falso
				CODICE_FALSO = RICONOSCIMENTO + 1;
				//chiave falsa
				CHIAVE_FALSA = CODICE_FALSO + 1;
				//stato gsm
				GUASTO_GSM = CHIAVE_FALSA + 1;
				//stato guasto linea telefonica
				GUASTO_LINEA_TELEFONICA = GUASTO_GSM + 1;
				//evento test periodico
				EVENTO_TEST_PERIODICO = GUASTO_LINEA_TELEFONICA + 1;
				//perdita datario
				PERDITA_DATARIO = EVENTO_TEST_PERIODICO + 1;
				// messaggio logger v 70
				LOGGER_70 = PERDITA_DATARIO + 1;
				// telefonata ok
				TELEFONATA_OK = LOGGER_70 + 1;
				// ingresso in programmazione
				INGRESSO_IN_PROGRAMMAZIONE = TELEFONATA_OK + 1;
				// telefonata in corso
				TELEFONATA_IN_CORSO = INGRESSO_IN_PROGRAMMAZIONE + 1;
				// fallito_sms
				FALLITO_SMS = TELEFONATA_IN_CORSO + 1;
				//malfunzionamento uscita
				MALFUNZIONAMENTO_USCITA = FALLITO_SMS + 1;
				//credito_scarso
				CREDITO_SCARSO = MALFUNZIONAMENTO_USCITA + 1;

				//OFFSET DEGLI EVENTI
				IDX_ALLARME_ZONA = 0;
				// The IDX_* values are a dense 0-based sequence, one per event kind. Unlike the
				// offsets above, they never depend on panel limits, so they are the same for every
				// case. Inserting a line here shifts every later index by one.
				IDX_SABOTAGGIO_TERMINALE = (IDX_ALLARME_ZONA + 1);
				IDX_ALLARME_PARTIZIONE_INS_TOTALE = IDX_SABOTAGGIO_TERMINALE + 1;
				IDX_ALLARME_PARTIZIONE_INS_PERIMETRALE = (IDX_ALLARME_PARTIZIONE_INS_TOTALE + 1);
				IDX_SABOTAGGIO_PARTIZIONE = (IDX_ALLARME_PARTIZIONE_INS_PERIMETRALE + 1);
				IDX_ESCLUSIONE_ZONA = (IDX_SABOTAGGIO_PARTIZIONE + 1);
				IDX_TEMPOREALE_ZONE = (IDX_ESCLUSIONE_ZONA + 1);
				IDX_PARTIZIONE_NON_PRONTA_INS = (IDX_TEMPOREALE_ZONE + 1);
				IDX_RICHIESTA_INS_PARTIZIONE = (IDX_PARTIZIONE_NON_PRONTA_INS + 1);
				IDX_RICHIESTA_INS_PARTIZIONE_STAY = (IDX_RICHIESTA_INS_PARTIZIONE + 1);
				IDX_INSERIMENTO_EFF_PART = (IDX_RICHIESTA_INS_PARTIZIONE_STAY + 1);
				IDX_INSERIMENTO_EFF_PART_STAY = (IDX_INSERIMENTO_EFF_PART + 1);
				IDX_DISARM_AREA = (IDX_INSERIMENTO_EFF_PART_STAY + 1);
				IDX_RESET_PARTIZIONE = (IDX_DISARM_AREA + 1);
				IDX_TEMPO_DI_USCITA_PARTIZIONE = (IDX_RESET_PARTIZIONE + 1);
				IDX_TEMPO_DI_INGRESSO_PARTIZIONE = (IDX_TEMPO_DI_USCITA_PARTIZIONE + 1);
				IDX_TEMPO_DI_PREAVVISO_PARTIZIONE = (IDX_TEMPO_DI_INGRESSO_PARTIZIONE + 1);
				IDX_RICHIESTA_STRAORDINARIO_PARTIZIONE = (IDX_TEMPO_DI_PREAVVISO_PARTIZIONE + 1);
				IDX_CAMPANELLO_PARTIZIONE = (IDX_RICHIESTA_STRAORDINARIO_PARTIZIONE + 1);
				IDX_FORZINS_PARTIZIONE = (IDX_CAMPANELLO_PARTIZIONE + 1);
				IDX_MANCATO_INS_AREA = (IDX_FORZINS_PARTIZIONE + 1);
				IDX_RICONOSCIMENTO_CODICE_UTENTE = (IDX_MANCATO_INS_AREA + 1);
				IDX_RICONOSCIMENTO_CHIAVE_VALIDA = (IDX_RICONOSCIMENTO_CODICE_UTENTE + 1);
				IDX_RICONOSCIMENTO_CODICE_SU_TASTIERA = (IDX_RICONOSCIMENTO_CHIAVE_VALIDA + 1);
				IDX_RICONOSCIMENTO_CHIAVE_SU_LETTORE = (IDX_RICONOSCIMENTO_CODICE_SU_TASTIERA + 1);
				IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE = (IDX_RICONOSCIMENTO_CHIAVE_SU_LETTORE + 1);
				IDX_RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE = (IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE + 1);
				IDX_TELEFONATA_FALLITA = (IDX_RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE + 1);
				IDX_TIMER = (IDX_TELEFONATA_FALLITA + 1);
				IDX_TERMOSTATO_TASTIERA = (IDX_TIMER + 1);
				IDX_SCENARIO = (IDX_TERMOSTATO_TASTIERA + 1);
				IDX_PROGRAMMABILE = (IDX_SCENARIO + 1);
				IDX_SUPERTASTO = (IDX_PROGRAMMABILE + 1);
				IDX_PANICO = (IDX_SUPERTASTO + 1);
				IDX_TEST_PERIODICI = (IDX_PANICO + 1);
				IDX_SABOTAGGIO_CENTRALE_ANTIAPERTURA = (IDX_TEST_PERIODICI + 1);
				IDX_SABOTAGGIO_CENTRALE_ANTISTRAPPO = (IDX_SABOTAGGIO_CENTRALE_ANTIAPERTURA + 1);
				IDX_GUASTO_FUSIBILE_ZONE = (IDX_SABOTAGGIO_CENTRALE_ANTISTRAPPO + 1);
				IDX_GUASTO_FUSIBILE_IBUS = (IDX_GUASTO_FUSIBILE_ZONE + 1);
				IDX_BATTERIA_INEFF = (IDX_GUASTO_FUSIBILE_IBUS + 1);
				IDX_MANCANZA_RETE = (IDX_BATTERIA_INEFF + 1);
				IDX_SABOTAGGIO_EXPANDER = (IDX_MANCANZA_RETE + 1);
				IDX_SABOTAGGIO_TASTIERA = (IDX_SABOTAGGIO_EXPANDER + 1);
				IDX_SABOTAGGIO_LETTORE = (IDX_SABOTAGGIO_TASTIERA + 1);
				IDX_SABOTAGGIO_SIRENA = (IDX_SABOTAGGIO_LETTORE + 1);
				IDX_SAB_SL_BUS = (IDX_SABOTAGGIO_SIRENA + 1);
				IDX_SABOTAGGIO_V_MONITOR = (IDX_SAB_SL_BUS + 1);
				// IDX_SABOTAGGIO_VIDEO (47) and IDX_SCOMPARSA_VIDEO (54, set below) have no
				// matching entry in the offset chain above. From here on, an IDX value is one more
				// than the position of the same kind in that chain.
				IDX_SABOTAGGIO_VIDEO = (IDX_SABOTAGGIO_V_MONITOR + 1);
				IDX_SCOMPARSA_EXPANDER = (IDX_SABOTAGGIO_VIDEO + 1);
				IDX_SCOMPARSA_TASTIERA = (IDX_SCOMPARSA_EXPANDER + 1);
				IDX_SCOMPARSA_LETTORE = (IDX_SCOMPARSA_TASTIERA + 1);
				IDX_SCOMPARSA_SIRENA = (IDX_SCOMPARSA_LETTORE + 1);
				IDX_SCO_SL_BUS = (IDX_SCOMPARSA_SIRENA + 1);
				IDX_SCOMPARSA_V_MONITOR = (IDX_SCO_SL_BUS + 1);
				IDX_SCOMPARSA_VIDEO = (IDX_SCOMPARSA_V_MONITOR + 1);
				IDX_OSCURAMENTO_RADIO = (IDX_SCOMPARSA_VIDEO + 1);
				IDX_BATTERIA_BASSA_ZONA_WIRELESS = (IDX_OSCURAMENTO_RADIO + 1);
				IDX_SCOMPARSA_ZONA_WIRELESS = (IDX_BATTERIA_BASSA_ZONA_WIRELESS + 1);
				IDX_RICONOSCIMENTO = (IDX_SCOMPARSA_ZONA_WIRELESS + 1);
				IDX_CODICE_FALSO = (IDX_RICONOSCIMENTO + 1);
				IDX_CHIAVE_FALSA = (IDX_CODICE_FALSO + 1);
				IDX_GUASTO_GSM = (IDX_CHIAVE_FALSA + 1);
				IDX_GUASTO_LINEA_TELEFONICA = (IDX_GUASTO_GSM + 1);
				IDX_EVENTO_TEST_PERIODICO = (IDX_GUASTO_LINEA_TELEFONICA + 1);
				IDX_PERDITA_DATARIO = (IDX_EVENTO_TEST_PERIODICO + 1);
				IDX_LOGGER_70 = (IDX_PERDITA_DATARIO + 1); 
				IDX_TELEFONATA_OK = (IDX_LOGGER_70 + 1); 
				IDX_INGRESSO_IN_PROGRAMMAZIONE = (IDX_TELEFONATA_OK + 1); 
				IDX_TELEFONATA_IN_CORSO = (IDX_INGRESSO_IN_PROGRAMMAZIONE + 1); 
				IDX_FALLITO_SMS = (IDX_TELEFONATA_IN_CORSO + 1);	
				IDX_MALFUNZIONAMENTO_USCITA	= (IDX_FALLITO_SMS + 1);
				IDX_CREDITO_SCARSO = (IDX_MALFUNZIONAMENTO_USCITA + 1);
				// IDX_MISCELANNEA closes the chained sequence at 72.
				IDX_MISCELANNEA = (IDX_CREDITO_SCARSO + 1);
				// This index is a fixed number, not chained. Indices 73 to 98 are not assigned in
				// this method, so extending the chain past IDX_MISCELANNEA does not move it.
				IDX_CONN_GPRS_PERSA = 99;

				

				//TIPI EVENTI
				EVENTO_COMBINATORE_AUTOMATICO = 2;
				// EVENTO_COMBINATORE_AUTOMATICO and EVENTO_PRIORITARIO are 2 and 3 in every case.
				EVENTO_PRIORITARIO = 3;

				//MESSAGGI OPZIONALI
				EVENTO_COMBINATORE_MESSAGGIO_DI_INDIRIZZO = 15;
				// Local activation and local restore are 0 and 1, and the address message is 15,
				// in every case.
				EVENTO_COMBINATORE_MESSAGGIO_ATTIVAZIONE_LOCALE = 0;
				EVENTO_COMBINATORE_MESSAGGIO_RIPRISTINO_LOCALE = 1;

				// EVENTO_OPT_LOGGABLE_ON follows SIZE_DATAMESS, while the other options are the
				// fixed values 11 to 14. Changing SIZE_DATAMESS therefore moves only this option.
				EVENTO_OPT_LOGGABLE_ON = SIZE_DATAMESS;
				EVENTO_OPT_LOGGABLE_OFF = 11;
				EVENTO_OPT_EVENTO_PERIODICO = 12;
				EVENTO_OPT_SILENZIOSO = 13;
				EVENTO_OPT_RESET_CODA_TELEFONICA = 14;

				//codici speciali prog di indirizzo per le proximity
				CMD_INIZIO_PRG_IND_PROXI = (0x4000 + 9);
				// CMD_INIZIO_PRG_IND_PROXI is 0x4000 + 9 = 16393 and this one is 0x4000 + 10 =
				// 16394. Both are the same in every case.
				CMD_FINE_PRG_IND_PROXI = (0x4000 + 10);

				// Each case ends with break, so the values of one panel type are never mixed with
				// those of the next case.
				break;
			//INIZIO COSTANTI RELATIVE ALLE VERSIONI DI SOFTWARE
			//
			//VERSIONE SOFTWARE 1.3.0 RIP-L
			case (byte)Costanti_versioni.VER_1_3_0_RIP:
				//numero max messaggi
				MAX_NUM_MESSAGGI = 500;
				//grandezza della memoria dati
				SIZE_DATA_FLASH = 4325376;
				//numero max tipi telefonici
				MAX_NUM_TIPI_TELEFONICI = 12;
				//numero max tipi inserimento
				MAX_NUM_TIPI_INSERIMENTO = 5; //inserimento totale, perimetrale, escluse, si pronta, no pronta
				//numero max maschere uscite
				MAX_NUM_MASK_USCITE = 31;
				//numero max tipi zone
				MAX_NUM_TIPI_ZONE = 12;
				//numero massimo tipi di bilanciamento delle zone
				MAX_NUM_BILANCIAMENTO = 7;
				//numero massimo tipi di bilanciamento delle zone
				MAX_NUM_STATI_BILANCIAMENTO = 5;
				//numero massimo di righe
				MAX_NUM_RIGHE = 16;
				//numero massimo di colonne
				MAX_NUM_COLONNE = 20;
				//numero dati per icona
				MAX_NUM_DATI_ICONA = 42;
				//numero massimo di icone
				MAX_NUM_ICONE = 80;
				//numero max partizioni
				MAX_NUM_PARTIZIONI = 20;
				//dati per partizioni
				MAX_NUM_DATI_PARTIZIONI = SIZE_DATAMESS; //numero dati base + numero messaggi liberi
				//numero max timer
				MAX_NUM_TIMERS = 20;
				//numero di dati per temporizzatore
				MAX_NUM_DATI_TIMERS = 180;
				//numero max dati terminale
				MAX_NUM_DATI_TERMINALI = 12;
				//numero di dati per ogni zona
				MAX_NUM_DATI_ZONE = 11;
				//numero max numeri di telefono
				MAX_NUM_TELEFONO = 15;
				//numero max dati telefono
				MAX_NUM_DATI_TELEFONO = (12 + 8 + 8 + 2 + 1 + 2 + 1);
				//numero max cifre telefono
				MAX_NUM_CIFRE_TELEFONO = 20;
				//numero max eccezioni
				MAX_NUM_EXCEPTIONS = 15;
				//numero giorni settimana
				MAX_NUM_DAYSOFWEEK = 7;
				//numero max maschere evento
				MAX_NUM_MODI_INS = 30;
				//numero dati maschere evento
				MAX_NUM_DATI_MODI_INS = (4 + 14);
				//numero max macro
				MAX_NUM_MACRO = 38;
				//numero massimo chiavi
				MAX_NUM_CHIAVI = 150;
				//numero dati per chiave
				MAX_NUM_DATI_CHIAVI = 22; //22 per ms, 8 per bs251 e 2 oem
				//numero massimo chiavi
				MAX_NUM_CODICI = 100;
				//numero dati per chiave
				MAX_NUM_DATI_CODICI = 128;
				//massimo numero dei tasti di funzione sulle tastiere
				MAX_TASTI_FUNZIONE = 12;
				//massimo numero dei tasti di funzione sulle tastiere
				MAX_TASTI_GENERICI = SIZE_DATAMESS;
				//numero di soglie delle batterie
				MAX_NUM_SOGLIE = 5;
				//max numero terminali
				MAX_NUM_TERMINALI = 15 * 16;
				//massimo numero di uscite fisse
				MAX_NUM_USCITE_FISSE = 5;
				//massimo numero di terminali logici
				MAX_NUM_TERMINALI_LOGICI = 15 * 16;
				//massimo numero di terminali logici
				MAX_NUM_TERMINALI_FISICI = 15 * 16;
				//massimo numero di zone
				MAX_NUM_ZONE = 15 * 16;
				//massimo numero di zone doubling
				MAX_NUM_ZONE_DOUBLING = 15 * 16;
				//massimo numero di terminali commerciali
				MAX_NUM_TERMINALI_COMMERCIALI = 120;
				//massimo numero di intestazioni messaggi
				MAX_NUM_INTESTAZIONI_MESSAGGI = MAX_NUM_TIPI_TELEFONICI; //vedi le CID!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
				//massimo numero di eventi
				MAX_NUM_EVENTI = 4000;
				//massimo numero di eventi liberi
				MAX_NUM_EVENTI_LIBERI = 79;
				//massimo numero di dati per evento
				MAX_NUM_DATI_EVENTI = 32;
				//number of keypads
				MAX_NUM_TASTIERE = 15;
				//number of keypad function keys
				MAX_NUM_F_TASTIERE = 12;
				//number of data per keypad
				MAX_NUM_DATI_TASTIERE = 65;
				//number of proximites
				MAX_NUM_PROXI = 30;
				//number of data per proximity
				MAX_NUM_DATI_PROXI = 20;
				//number of expander
				MAX_NUM_EXPANDER = 40;
				//number of sirens
				MAX_NUM_SIRENE = SIZE_DATAMESS;
				//massimo numero di sensori video
				MAX_NUM_SENSORIVIDEO = 4;
				//number of int evento
				MAX_NUM_INT_EVENTI = 103;
				//numero massimo di eventi loggabili
				MAX_NUM_LOGGER = 4000;
				//numero di dati per ogni evento
				MAX_NUM_DATI_LOGGER = 9;
				//numero di dati per pattern
				MAX_NUM_DATI_PATTERN = 7;
				//numero di dati per termostato
				MAX_NUM_DATI_TERMOSTATO = 195;
				//numero massimo programmabili
				MAX_NUM_PROGRAMMABILE = 50;
				//inizializzazione dati
				MESS_LIBERI = 165; //inizializzazione dati
				// Same MESS_* values as the 1.03 ME case. In this case only the limits differ: 20
				// partitions, 100 codes, 30 proximities, 50 programmables and 120 commercial
				// terminals.
				MESS_MODIINS = 30; //inizializzazione dati
				MESS_MACRO = 37; //inizializzazione dati
				MESS_FREE1 = 8; //inizializzazione dati
				MESS_BASE = 25; //inizializzazione dati
				MESS_FREE2 = 5; //inizializzazione dati
				MESS_CASELLAVOCALE = 0; //inizializzazione dati
				MESS_ZONE = 100; //inizializzazione dati
				MESS_PARTIZIONI = 15; //inizializzazione dati
				MESS_CODICI = SIZE_DATAMESS; //inizializzazione dati
				MESS_CHIAVI = SIZE_DATAMESS; //inizializzazione dati
				MESS_TASTIERE = 5; //inizializzazione dati
				MESS_PROXI = 5; //inizializzazione dati
				MESS_SUPERTASTI = 3; //inizializzazione dati
				MESS_FREE3 = 7; //inizializzazione dati
				MESS_BASE2 = 0; //inizializzazione dati
				MESS_UTENTE = 0; //inizializzazione dati
				MESS_EVENTO = 65; //inizializzazione dati
				MESS_FREE4 = 8; //inizializzazione dati
				MESS_LIBERI2 = 15; //inizializzazione dati

				//modalità programma
				PROGRAM_MODE = 1;
				// Same partition option values 5, 6 and 7 as in the other cases.
				PART_AUTORESET = 5;
				PART_SELF_ARM = 6;
				PART_RESET_TEL = 7;

				//numero massimo sensori bs200
				MAX_NUM_SENSORI_RICEVITORE = 50;

				//numero massimo sensori bs200
				MAX_NUM_SMARTLINK = 1;

				//numero di dati per ogni chiave
				MAX_NUM_DATI_CHIAVI_CRIPT = 32;
				//numero massimo di eventi misti
				MAX_NUM_EV_MISCELANNEA = 68;

				//OFFSET DEGLI EVENTI STATO
				//allarme zona
				ALLARME_ZONA = 0;
				//sabotaggio terminale
				SABOTAGGIO_TERMINALE = ALLARME_ZONA + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING; //rispetto a quella standard dovrebbe essere MAX_NUM_ZONE + MAX_NUM_DT, ma nella vecchia versione non veniva operato lo split sui messaggi
				//allarme_partizione_ins_totale
				ALLARME_PARTIZIONE_INS_TOTALE = SABOTAGGIO_TERMINALE + MAX_NUM_ZONE;
				//allarme_partizione_ins_perimetrale
				ALLARME_PARTIZIONE_INS_PERIMETRALE = ALLARME_PARTIZIONE_INS_TOTALE + MAX_NUM_PARTIZIONI;
				//sabotaggio_partizione
				SABOTAGGIO_PARTIZIONE = ALLARME_PARTIZIONE_INS_PERIMETRALE + MAX_NUM_PARTIZIONI;
				//esclusione_zona
				ESCLUSIONE_ZONA = SABOTAGGIO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//tempo_reale_zona
				TEMPOREALE_ZONA = ESCLUSIONE_ZONA + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING;
				//partizione non pronta inserimento
				PARTIZIONE_NON_PRONTA_INS = TEMPOREALE_ZONA + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING;
				//richiesta inserimento partizione
				RICHIESTA_INS_PARTIZIONE = PARTIZIONE_NON_PRONTA_INS + MAX_NUM_PARTIZIONI;
				//inserimento rapido partizione
				RICHIESTA_INS_PARTIZIONE_STAY = RICHIESTA_INS_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//inserimento efficace in partizione
				INSERIMENTO_EFF_PART = RICHIESTA_INS_PARTIZIONE_STAY + MAX_NUM_PARTIZIONI;
				//inserimento rapido efficace in partizione
				INSERIMENTO_EFF_PART_STAY = INSERIMENTO_EFF_PART + MAX_NUM_PARTIZIONI;
				//disattivazione area
				DISARM_AREA = INSERIMENTO_EFF_PART_STAY + 1;
				//reset partizione
				RESET_PARTIZIONE = DISARM_AREA + MAX_NUM_PARTIZIONI;
				//tempo di uscita partizione
				TEMPO_DI_USCITA_PARTIZIONE = RESET_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//tempo di ingresso partizione
				TEMPO_DI_INGRESSO_PARTIZIONE = TEMPO_DI_USCITA_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//tempo preavviso partizione
				TEMPO_DI_PREAVVISO_PARTIZIONE = TEMPO_DI_INGRESSO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//richiesta straordinario partizione
				RICHIESTA_STRAORDINARIO_PARTIZIONE = TEMPO_DI_PREAVVISO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//campanello partizione
				CAMPANELLO_PARTIZIONE = RICHIESTA_STRAORDINARIO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//forzatura in inserimento partizione
				FORZATURA_PARTIZIONE = CAMPANELLO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//mancato inserimento area
				MANCATO_INS_AREA = FORZATURA_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//riconoscimento codice utente
				RICONOSCIMENTO_CODICE_UTENTE = MANCATO_INS_AREA + MAX_NUM_PARTIZIONI;
				//riconoscimento chiave valida
				RICONOSCIMENTO_CHIAVE_VALIDA = RICONOSCIMENTO_CODICE_UTENTE + MAX_NUM_CODICI;
				//riconoscimento codice su tastiera
				RICONOSCIMENTO_CODICE_SU_TASTIERA = RICONOSCIMENTO_CHIAVE_VALIDA + MAX_NUM_CHIAVI;
				//riconoscimento chiave su lettore
				RICONOSCIMENTO_CHIAVE_SU_LETTORE = RICONOSCIMENTO_CODICE_SU_TASTIERA + MAX_NUM_TASTIERE;
				//riconoscimento codice su partizione
				RICONOSCIMENTO_CODICE_SU_PARTIZIONE = RICONOSCIMENTO_CHIAVE_SU_LETTORE + MAX_NUM_PROXI;
				//riconoscimento chiave su partizione
				RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE = RICONOSCIMENTO_CODICE_SU_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//telefonata fallita
				TELEFONATA_FALLITA = RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//timer eseguito
				TIMER = TELEFONATA_FALLITA + MAX_NUM_TELEFONO;
				//termostato di tastiera
				TERMOSTATO_TASTIERA = TIMER + MAX_NUM_TIMERS;
				//maschera evento eseguita
				SCENARIO = TERMOSTATO_TASTIERA + MAX_NUM_TASTIERE;
				//programmabile eseguita
				PROGRAMMABILE = SCENARIO + MAX_NUM_MODI_INS;
				//supertasto premuto
				SUPERTASTO = PROGRAMMABILE + MAX_NUM_PROGRAMMABILE;
				//panico
				PANICO = SUPERTASTO + 3;
				//TEST PERIODICI
				TEST_PERIODICI = PANICO + 15;
				//sabotaggio centrale antiapertura
				SABOTAGGIO_CENTRALE_ANTIAPERTURA = TEST_PERIODICI + 4;
				//sabotaggio centrale antistrappo
				SABOTAGGIO_CENTRALE_ANTISTRAPPO = SABOTAGGIO_CENTRALE_ANTIAPERTURA + 1;
				//guasto fusibile zone
				GUASTO_FUSIBILE_ZONE = SABOTAGGIO_CENTRALE_ANTISTRAPPO + 1;
				//guasto fusibile ibus
				GUASTO_FUSIBILE_IBUS = GUASTO_FUSIBILE_ZONE + 1;
				//batterie inefficienti o assenti
				BATTERIA_INEFF = GUASTO_FUSIBILE_IBUS + 1;
				//mancanza rete elettrica
				MANCANZA_RETE = BATTERIA_INEFF + 1;
				//sabotaggio expander
				SABOTAGGIO_EXPANDER = MANCANZA_RETE + 1;
				//sabotaggio tastiera
				SABOTAGGIO_TASTIERA = SABOTAGGIO_EXPANDER + 1;
				//sabotaggio lettore
				SABOTAGGIO_LETTORE = SABOTAGGIO_TASTIERA + 1;
				//sabotaggio sirena
				SABOTAGGIO_SIRENA = SABOTAGGIO_LETTORE + 1;
				//sabotaggio bus sirene
				SAB_SL_BUS = SABOTAGGIO_SIRENA + 1;
				//sabotaggio monitor
				SABOTAGGIO_V_MONITOR = SAB_SL_BUS + 1;
				//scomparsa expander
				SCOMPARSA_EXPANDER = SABOTAGGIO_V_MONITOR + 1;
				//scomparsa tastiera
				SCOMPARSA_TASTIERA = SCOMPARSA_EXPANDER + 1;
				//scomparsa lettore
				SCOMPARSA_LETTORE = SCOMPARSA_TASTIERA + 1;
				//scomparsa sirena
				SCOMPARSA_SIRENA = SCOMPARSA_LETTORE + 1;
				// scomparsa sirena su bus sirene
				SCO_SL_BUS = SCOMPARSA_SIRENA + 1;
				//scomparsa monitor
				SCOMPARSA_V_MONITOR = SCO_SL_BUS + 1;
				//oscuramento radio
				OSCURAMENTO_RADIO = SCOMPARSA_V_MONITOR + 1;
				//batteria bassa zone wireless
				BATTERIA_BASSA_ZONA_WIRELESS = OSCURAMENTO_RADIO + 1;
				//scomparsa zona wireless
				SCOMPARSA_ZONA_WIRELESS = BATTERIA_BASSA_ZONA_WIRELESS + 1;
				//riconoscimento
				RICONOSCIMENTO = SCOMPARSA_ZONA_WIRELESS + 1;
				//codice falso
				CODICE_FALSO = RICONOSCIMENTO + 1;
				//chiave falsa
				CHIAVE_FALSA = CODICE_FALSO + 1;
				//stato gsm
				GUASTO_GSM = CHIAVE_FALSA + 1;
				//stato guasto linea telefonica
				GUASTO_LINEA_TELEFONICA = GUASTO_GSM + 1;
				//evento test periodico
				EVENTO_TEST_PERIODICO = GUASTO_LINEA_TELEFONICA + 1;
				//perdita datario
				PERDITA_DATARIO = EVENTO_TEST_PERIODICO + 1;
				// messaggio logger v 70
				LOGGER_70 = PERDITA_DATARIO + 1;
				// telefonata ok
				TELEFONATA_OK = LOGGER_70 + 1;
				// ingresso in programmazione
				INGRESSO_IN_PROGRAMMAZIONE = TELEFONATA_OK + 1;
				// telefonata in corso
				TELEFONATA_IN_CORSO = INGRESSO_IN_PROGRAMMAZIONE + 1;
				// fallito_sms
				FALLITO_SMS = TELEFONATA_IN_CORSO + 1;
				//malfunzionamento uscita
				MALFUNZIONAMENTO_USCITA = FALLITO_SMS + 1;
				//credito_scarso
				CREDITO_SCARSO = MALFUNZIONAMENTO_USCITA + 1;

				//OFFSET DEGLI EVENTI
				IDX_ALLARME_ZONA = 0;
				// The index sequence here is the same as in the 1.03 ME case. Any edit must be
				// repeated in all four cases, or the indices will differ between panel types.
				IDX_SABOTAGGIO_TERMINALE = (IDX_ALLARME_ZONA + 1);
				IDX_ALLARME_PARTIZIONE_INS_TOTALE = IDX_SABOTAGGIO_TERMINALE + 1;
				IDX_ALLARME_PARTIZIONE_INS_PERIMETRALE = (IDX_ALLARME_PARTIZIONE_INS_TOTALE + 1);
				IDX_SABOTAGGIO_PARTIZIONE = (IDX_ALLARME_PARTIZIONE_INS_PERIMETRALE + 1);
				IDX_ESCLUSIONE_ZONA = (IDX_SABOTAGGIO_PARTIZIONE + 1);
				IDX_TEMPOREALE_ZONE = (IDX_ESCLUSIONE_ZONA + 1);
				IDX_PARTIZIONE_NON_PRONTA_INS = (IDX_TEMPOREALE_ZONE + 1);
				IDX_RICHIESTA_INS_PARTIZIONE = (IDX_PARTIZIONE_NON_PRONTA_INS + 1);
				IDX_RICHIESTA_INS_PARTIZIONE_STAY = (IDX_RICHIESTA_INS_PARTIZIONE + 1);
				IDX_INSERIMENTO_EFF_PART = (IDX_RICHIESTA_INS_PARTIZIONE_STAY + 1);
				IDX_INSERIMENTO_EFF_PART_STAY = (IDX_INSERIMENTO_EFF_PART + 1);
				IDX_DISARM_AREA = (IDX_INSERIMENTO_EFF_PART_STAY + 1);
				IDX_RESET_PARTIZIONE = (IDX_DISARM_AREA + 1);
				IDX_TEMPO_DI_USCITA_PARTIZIONE = (IDX_RESET_PARTIZIONE + 1);
				IDX_TEMPO_DI_INGRESSO_PARTIZIONE = (IDX_TEMPO_DI_USCITA_PARTIZIONE + 1);
				IDX_TEMPO_DI_PREAVVISO_PARTIZIONE = (IDX_TEMPO_DI_INGRESSO_PARTIZIONE + 1);
				IDX_RICHIESTA_STRAORDINARIO_PARTIZIONE = (IDX_TEMPO_DI_PREAVVISO_PARTIZIONE + 1);
				IDX_CAMPANELLO_PARTIZIONE = (IDX_RICHIESTA_STRAORDINARIO_PARTIZIONE + 1);
				IDX_FORZINS_PARTIZIONE = (IDX_CAMPANELLO_PARTIZIONE + 1);
				IDX_MANCATO_INS_AREA = (IDX_FORZINS_PARTIZIONE + 1);
				IDX_RICONOSCIMENTO_CODICE_UTENTE = (IDX_MANCATO_INS_AREA + 1);
				IDX_RICONOSCIMENTO_CHIAVE_VALIDA = (IDX_RICONOSCIMENTO_CODICE_UTENTE + 1);
				IDX_RICONOSCIMENTO_CODICE_SU_TASTIERA = (IDX_RICONOSCIMENTO_CHIAVE_VALIDA + 1);
				IDX_RICONOSCIMENTO_CHIAVE_SU_LETTORE = (IDX_RICONOSCIMENTO_CODICE_SU_TASTIERA + 1);
				IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE = (IDX_RICONOSCIMENTO_CHIAVE_SU_LETTORE + 1);
				IDX_RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE = (IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE + 1);
				IDX_TELEFONATA_FALLITA = (IDX_RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE + 1);
				IDX_TIMER = (IDX_TELEFONATA_FALLITA + 1);
				IDX_TERMOSTATO_TASTIERA = (IDX_TIMER + 1);
				IDX_SCENARIO = (IDX_TERMOSTATO_TASTIERA + 1);
				IDX_PROGRAMMABILE = (IDX_SCENARIO + 1);
				IDX_SUPERTASTO = (IDX_PROGRAMMABILE + 1);
				IDX_PANICO = (IDX_SUPERTASTO + 1);
				IDX_TEST_PERIODICI = (IDX_PANICO + 1);
				IDX_SABOTAGGIO_CENTRALE_ANTIAPERTURA = (IDX_TEST_PERIODICI + 1);
				IDX_SABOTAGGIO_CENTRALE_ANTISTRAPPO = (IDX_SABOTAGGIO_CENTRALE_ANTIAPERTURA + 1);
				IDX_GUASTO_FUSIBILE_ZONE = (IDX_SABOTAGGIO_CENTRALE_ANTISTRAPPO + 1);
				IDX_GUASTO_FUSIBILE_IBUS = (IDX_GUASTO_FUSIBILE_ZONE + 1);
				IDX_BATTERIA_INEFF = (IDX_GUASTO_FUSIBILE_IBUS + 1);
				IDX_MANCANZA_RETE = (IDX_BATTERIA_INEFF + 1);
				IDX_SABOTAGGIO_EXPANDER = (IDX_MANCANZA_RETE + 1);
				IDX_SABOTAGGIO_TASTIERA = (IDX_SABOTAGGIO_EXPANDER + 1);
				IDX_SABOTAGGIO_LETTORE = (IDX_SABOTAGGIO_TASTIERA + 1);
				IDX_SABOTAGGIO_SIRENA = (IDX_SABOTAGGIO_LETTORE + 1);
				IDX_SAB_SL_BUS = (IDX_SABOTAGGIO_SIRENA + 1);
				IDX_SABOTAGGIO_V_MONITOR = (IDX_SAB_SL_BUS + 1);
				IDX_SABOTAGGIO_VIDEO = (IDX_SABOTAGGIO_V_MONITOR + 1);
				IDX_SCOMPARSA_EXPANDER = (IDX_SABOTAGGIO_VIDEO + 1);
				IDX_SCOMPARSA_TASTIERA = (IDX_SCOMPARSA_EXPANDER + 1);
				IDX_SCOMPARSA_LETTORE = (IDX_SCOMPARSA_TASTIERA + 1);
				IDX_SCOMPARSA_SIRENA = (IDX_SCOMPARSA_LETTORE + 1);
				IDX_SCO_SL_BUS = (IDX_SCOMPARSA_SIRENA + 1);
				IDX_SCOMPARSA_V_MONITOR = (IDX_SCO_SL_BUS + 1);
				IDX_SCOMPARSA_VIDEO = (IDX_SCOMPARSA_V_MONITOR + 1);
				IDX_OSCURAMENTO_RADIO = (IDX_SCOMPARSA_VIDEO + 1);
				IDX_BATTERIA_BASSA_ZONA_WIRELESS = (IDX_OSCURAMENTO_RADIO + 1);
				IDX_SCOMPARSA_ZONA_WIRELESS = (IDX_BATTERIA_BASSA_ZONA_WIRELESS + 1);
				IDX_RICONOSCIMENTO = (IDX_SCOMPARSA_ZONA_WIRELESS + 1);
				IDX_CODICE_FALSO = (IDX_RICONOSCIMENTO + 1);
				IDX_CHIAVE_FALSA = (IDX_CODICE_FALSO + 1);
				IDX_GUASTO_GSM = (IDX_CHIAVE_FALSA + 1);
				IDX_GUASTO_LINEA_TELEFONICA = (IDX_GUASTO_GSM + 1);
				IDX_EVENTO_TEST_PERIODICO = (IDX_GUASTO_LINEA_TELEFONICA + 1);
				IDX_PERDITA_DATARIO = (IDX_EVENTO_TEST_PERIODICO + 1);
				IDX_LOGGER_70 = (IDX_PERDITA_DATARIO + 1); 
				IDX_TELEFONATA_OK = (IDX_LOGGER_70 + 1); 
				IDX_INGRESSO_IN_PROGRAMMAZIONE = (IDX_TELEFONATA_OK + 1); 
				IDX_TELEFONATA_IN_CORSO = (IDX_INGRESSO_IN_PROGRAMMAZIONE + 1); 
				IDX_FALLITO_SMS = (IDX_TELEFONATA_IN_CORSO + 1);	
				IDX_MALFUNZIONAMENTO_USCITA	= (IDX_FALLITO_SMS + 1);
				IDX_CREDITO_SCARSO = (IDX_MALFUNZIONAMENTO_USCITA + 1);
				IDX_MISCELANNEA = (IDX_CREDITO_SCARSO + 1);
				// Fixed at 99, outside the chained sequence, as in every case.
				IDX_CONN_GPRS_PERSA = 99;

				

				//TIPI EVENTI
				EVENTO_COMBINATORE_AUTOMATICO = 2;
				// Event types 2 and 3, the same as in every case.
				EVENTO_PRIORITARIO = 3;

				//MESSAGGI OPZIONALI
				EVENTO_COMBINATORE_MESSAGGIO_DI_INDIRIZZO = 15;
				// Local activation 0 and local restore 1, as in every case.
				EVENTO_COMBINATORE_MESSAGGIO_ATTIVAZIONE_LOCALE = 0;
				EVENTO_COMBINATORE_MESSAGGIO_RIPRISTINO_LOCALE = 1;

				// Only this option depends on SIZE_DATAMESS. The rest are fixed at 11 to 14.
				EVENTO_OPT_LOGGABLE_ON = SIZE_DATAMESS;
				EVENTO_OPT_LOGGABLE_OFF = 11;
				EVENTO_OPT_EVENTO_PERIODICO = 12;
				EVENTO_OPT_SILENZIOSO = 13;
				EVENTO_OPT_RESET_CODA_TELEFONICA = 14;

				//codici speciali prog di indirizzo per le proximity
				CMD_INIZIO_PRG_IND_PROXI = (0x4000 + 9);
				// 16393 and 16394, as in every case.
				CMD_FINE_PRG_IND_PROXI = (0x4000 + 10);

				// Values not set in this case keep whatever an earlier call left.
				// MAX_NUM_EXPANDER_RICEVITORE, for example, is not assigned here.
				break;
			//INIZIO COSTANTI RELATIVE ALLE VERSIONI DI SOFTWARE
            //
            //VERSIONE SOFTWARE 0.0.0 MARVIN
			case (byte)Costanti_versioni.VER_1_3_0_MARVIN:
                //numero max messaggi
                MAX_NUM_MESSAGGI = 500;
                //grandezza della memoria dati
                SIZE_DATA_FLASH = 4325376;
                //numero max tipi telefonici
                MAX_NUM_TIPI_TELEFONICI = 12;
                //numero max tipi inserimento
                MAX_NUM_TIPI_INSERIMENTO = 5; //inserimento totale, perimetrale, escluse, si pronta, no pronta
                //numero max maschere uscite
                MAX_NUM_MASK_USCITE = 31;
                //numero max tipi zone
                MAX_NUM_TIPI_ZONE = 12;
                //numero massimo tipi di bilanciamento delle zone
                MAX_NUM_BILANCIAMENTO = 7;
                //numero massimo tipi di bilanciamento delle zone
                MAX_NUM_STATI_BILANCIAMENTO = 5;
                //numero massimo di righe
                MAX_NUM_RIGHE = 16;
                //numero massimo di colonne
                MAX_NUM_COLONNE = 20;
                //numero dati per icona
                MAX_NUM_DATI_ICONA = 42;
                //numero massimo di icone
                MAX_NUM_ICONE = 80;
                //numero max partizioni
                MAX_NUM_PARTIZIONI = 5;
                //dati per partizioni
                MAX_NUM_DATI_PARTIZIONI = SIZE_DATAMESS; //numero dati base + numero messaggi liberi
                //numero max timer
                MAX_NUM_TIMERS = 20;
                //numero di dati per temporizzatore
                MAX_NUM_DATI_TIMERS = 180;
                //numero max dati terminale
                MAX_NUM_DATI_TERMINALI = 12;
                //numero di dati per ogni zona
                MAX_NUM_DATI_ZONE = 11;
                //numero max numeri di telefono
                MAX_NUM_TELEFONO = 15;
                //numero max dati telefono
                MAX_NUM_DATI_TELEFONO = (12 + 8 + 8 + 2 + 1 + 2 + 1);
                //numero max cifre telefono
                MAX_NUM_CIFRE_TELEFONO = 20;
                //numero max eccezioni
                MAX_NUM_EXCEPTIONS = 15;
                //numero giorni settimana
                MAX_NUM_DAYSOFWEEK = 7;
                //numero max maschere evento
                MAX_NUM_MODI_INS = 30;
                //numero dati maschere evento
                MAX_NUM_DATI_MODI_INS = (4 + 14);
                //numero max macro
                MAX_NUM_MACRO = 38;
                //numero massimo chiavi
                MAX_NUM_CHIAVI = 150;
                //numero dati per chiave
                MAX_NUM_DATI_CHIAVI = 22; //22 per ms, 8 per bs251 e 2 oem
                //numero massimo chiavi
                MAX_NUM_CODICI = 50;
                //numero dati per chiave
                MAX_NUM_DATI_CODICI = 128;
                //massimo numero dei tasti di funzione sulle tastiere
                MAX_TASTI_FUNZIONE = 12;
                //massimo numero dei tasti di funzione sulle tastiere
                MAX_TASTI_GENERICI = SIZE_DATAMESS;
                //numero di soglie delle batterie
                MAX_NUM_SOGLIE = 5;
                //max numero terminali
                MAX_NUM_TERMINALI = (15 * 16);
                //massimo numero di uscite fisse
                MAX_NUM_USCITE_FISSE = 5;
                //massimo numero di terminali logici
                MAX_NUM_TERMINALI_LOGICI = (15 * 16);
				//massimo numero di terminali logici
				MAX_NUM_TERMINALI_FISICI = 15*16;
				//massimo numero di zone
				MAX_NUM_ZONE = (15 * 16);
                //massimo numero di zone doubling
                MAX_NUM_ZONE_DOUBLING = (15 * 16);
                //massimo numero di terminali commerciali
                MAX_NUM_TERMINALI_COMMERCIALI = 60;
				//massimo numero di intestazioni messaggi
				MAX_NUM_INTESTAZIONI_MESSAGGI = MAX_NUM_TIPI_TELEFONICI; //vedi le CID!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
				//massimo numero di eventi
				MAX_NUM_EVENTI = 4000;
                //massimo numero di eventi liberi
                MAX_NUM_EVENTI_LIBERI = 79;
                //massimo numero di dati per evento
                MAX_NUM_DATI_EVENTI = 32;
                //number of keypads
                MAX_NUM_TASTIERE = 15;
                // number of keypad function keys
                MAX_NUM_F_TASTIERE = 12;
                //number of data per keypad
                MAX_NUM_DATI_TASTIERE = 65;
                //number of proximites
                MAX_NUM_PROXI = 12;
                //number of data per proximity
                MAX_NUM_DATI_PROXI = 20;
                //number of expander
                MAX_NUM_EXPANDER = 40;
                //number of sirens
                MAX_NUM_SIRENE = 8;
				//massimo numero di sensori video
				MAX_NUM_SENSORIVIDEO = 4;
				//number of int evento
				MAX_NUM_INT_EVENTI = 100;
				//numero massimo di eventi loggabili
				MAX_NUM_LOGGER = 4000;
                //numero di dati per ogni evento
                MAX_NUM_DATI_LOGGER = 9;
                //numero di dati per pattern
                MAX_NUM_DATI_PATTERN = 7;
                //numero di dati per termostato
                MAX_NUM_DATI_TERMOSTATO = 195;
                //numero massimo programmabili
                MAX_NUM_PROGRAMMABILE = 30;
                //inizializzazione dati
                MESS_LIBERI = 165; //inizializzazione dati
                // Same MESS_* values as the other cases. MARVIN differs only in its limits: 5
                // partitions, 12 proximities, 8 sirens and 100 event kinds.
                MESS_MODIINS = 30; //inizializzazione dati
                MESS_MACRO = 37; //inizializzazione dati
                MESS_FREE1 = 8; //inizializzazione dati
                MESS_BASE = 25; //inizializzazione dati
                MESS_FREE2 = 5; //inizializzazione dati
                MESS_CASELLAVOCALE = 0; //inizializzazione dati
                MESS_ZONE = 100; //inizializzazione dati
                MESS_PARTIZIONI = 15; //inizializzazione dati
                MESS_CODICI = SIZE_DATAMESS; //inizializzazione dati
                MESS_CHIAVI = SIZE_DATAMESS; //inizializzazione dati
                MESS_TASTIERE = 5; //inizializzazione dati
                MESS_PROXI = 5; //inizializzazione dati
                MESS_SUPERTASTI = 3; //inizializzazione dati
                MESS_FREE3 = 7; //inizializzazione dati
                MESS_BASE2 = 0; //inizializzazione dati
                MESS_UTENTE = 0; //inizializzazione dati
                MESS_EVENTO = 65; //inizializzazione dati
                MESS_FREE4 = 8; //inizializzazione dati
                MESS_LIBERI2 = 15; //inizializzazione dati

                //modalità programma
                PROGRAM_MODE = 1;
                // Same partition option values 5, 6 and 7.
                PART_AUTORESET = 5;
                PART_SELF_ARM = 6;
                PART_RESET_TEL = 7;

                //numero massimo sensori bs200
                MAX_NUM_SENSORI_RICEVITORE = 50;

                //numero massimo sensori expander 
                MAX_NUM_EXPANDER_RICEVITORE = 30;

                //numero massimo sensori bs200
                MAX_NUM_SMARTLINK = 1;

                //numero di dati per ogni chiave
                MAX_NUM_DATI_CHIAVI_CRIPT = 32;
                //numero massimo di eventi misti
                MAX_NUM_EV_MISCELANNEA = 68;

                //OFFSET DEGLI EVENTI STATO
                //allarme zona
                ALLARME_ZONA = 0;
                //sabotaggio terminale
                SABOTAGGIO_TERMINALE = ALLARME_ZONA + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING; //rispetto a quella standard dovrebbe essere MAX_NUM_ZONE + MAX_NUM_DT, ma nella vecchia versione non veniva operato lo split sui messaggi
                //allarme_partizione_ins_totale
                ALLARME_PARTIZIONE_INS_TOTALE = SABOTAGGIO_TERMINALE + MAX_NUM_ZONE;
                //allarme_partizione_ins_perimetrale
                ALLARME_PARTIZIONE_INS_PERIMETRALE = ALLARME_PARTIZIONE_INS_TOTALE + MAX_NUM_PARTIZIONI;
                //sabotaggio_partizione
                SABOTAGGIO_PARTIZIONE = ALLARME_PARTIZIONE_INS_PERIMETRALE + MAX_NUM_PARTIZIONI;
                //esclusione_zona
                ESCLUSIONE_ZONA = SABOTAGGIO_PARTIZIONE + MAX_NUM_PARTIZIONI;
                //tempo_reale_zona
                TEMPOREALE_ZONA = ESCLUSIONE_ZONA + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING;
                //partizione non pronta inserimento
                PARTIZIONE_NON_PRONTA_INS = TEMPOREALE_ZONA + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING;
                //richiesta inserimento partizione
                RICHIESTA_INS_PARTIZIONE = PARTIZIONE_NON_PRONTA_INS + MAX_NUM_PARTIZIONI;
				//inserimento rapido partizione
				RICHIESTA_INS_PARTIZIONE_STAY = RICHIESTA_INS_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//inserimento efficace in partizione
				INSERIMENTO_EFF_PART = RICHIESTA_INS_PARTIZIONE_STAY + MAX_NUM_PARTIZIONI;
				//inserimento rapido efficace in partizione
				INSERIMENTO_EFF_PART_STAY = INSERIMENTO_EFF_PART + MAX_NUM_PARTIZIONI;
				//disattivazione area
				DISARM_AREA = INSERIMENTO_EFF_PART_STAY + 1;
				//reset partizione
				RESET_PARTIZIONE = DISARM_AREA + MAX_NUM_PARTIZIONI;
				//tempo di uscita partizione
				TEMPO_DI_USCITA_PARTIZIONE = RESET_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//tempo di ingresso partizione
				TEMPO_DI_INGRESSO_PARTIZIONE = TEMPO_DI_USCITA_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//tempo preavviso partizione
				TEMPO_DI_PREAVVISO_PARTIZIONE = TEMPO_DI_INGRESSO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//richiesta straordinario partizione
				RICHIESTA_STRAORDINARIO_PARTIZIONE = TEMPO_DI_PREAVVISO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//campanello partizione
				CAMPANELLO_PARTIZIONE = RICHIESTA_STRAORDINARIO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//forzatura in inserimento partizione
				FORZATURA_PARTIZIONE = CAMPANELLO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//mancato inserimento area
				MANCATO_INS_AREA = FORZATURA_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//riconoscimento codice utente
				RICONOSCIMENTO_CODICE_UTENTE = MANCATO_INS_AREA + MAX_NUM_PARTIZIONI;
                //riconoscimento chiave valida
                RICONOSCIMENTO_CHIAVE_VALIDA = RICONOSCIMENTO_CODICE_UTENTE + MAX_NUM_CODICI;
                //riconoscimento codice su tastiera
                RICONOSCIMENTO_CODICE_SU_TASTIERA = RICONOSCIMENTO_CHIAVE_VALIDA + MAX_NUM_CHIAVI;
                //riconoscimento chiave su lettore
                RICONOSCIMENTO_CHIAVE_SU_LETTORE = RICONOSCIMENTO_CODICE_SU_TASTIERA + MAX_NUM_TASTIERE;
                //riconoscimento codice su partizione
                RICONOSCIMENTO_CODICE_SU_PARTIZIONE = RICONOSCIMENTO_CHIAVE_SU_LETTORE + MAX_NUM_PROXI;
                //riconoscimento chiave su partizione
                RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE = RICONOSCIMENTO_CODICE_SU_PARTIZIONE + MAX_NUM_PARTIZIONI;
                //telefonata fallita
                TELEFONATA_FALLITA = RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE + MAX_NUM_PARTIZIONI;
                //timer eseguito
                TIMER = TELEFONATA_FALLITA + MAX_NUM_TELEFONO;
                //termostato di tastiera
                TERMOSTATO_TASTIERA = TIMER + MAX_NUM_TIMERS;
                //maschera evento eseguita
                SCENARIO = TERMOSTATO_TASTIERA + MAX_NUM_TASTIERE;
                //programmabile eseguita
                PROGRAMMABILE = SCENARIO + MAX_NUM_MODI_INS;
                //supertasto premuto
                SUPERTASTO = PROGRAMMABILE + MAX_NUM_PROGRAMMABILE;
                //panico
                PANICO = SUPERTASTO + 3;
                //TEST PERIODICI
                TEST_PERIODICI = PANICO + 15;
                //sabotaggio centrale antiapertura
                SABOTAGGIO_CENTRALE_ANTIAPERTURA = (TEST_PERIODICI + 4);
                //sabotaggio centrale antistrappo
                SABOTAGGIO_CENTRALE_ANTISTRAPPO = SABOTAGGIO_CENTRALE_ANTIAPERTURA + 1;
                //guasto fusibile zone
                GUASTO_FUSIBILE_ZONE = SABOTAGGIO_CENTRALE_ANTISTRAPPO + 1;
                //guasto fusibile ibus
                GUASTO_FUSIBILE_IBUS = GUASTO_FUSIBILE_ZONE + 1;
                //batterie inefficienti o assenti
                BATTERIA_INEFF = GUASTO_FUSIBILE_IBUS + 1;
                //mancanza rete elettrica
                MANCANZA_RETE = BATTERIA_INEFF + 1;
                //sabotaggio expander
                SABOTAGGIO_EXPANDER = MANCANZA_RETE + 1;
                //sabotaggio tastiera
                SABOTAGGIO_TASTIERA = SABOTAGGIO_EXPANDER + 1;
                //sabotaggio lettore
                SABOTAGGIO_LETTORE = SABOTAGGIO_TASTIERA + 1;
                //sabotaggio sirena
                SABOTAGGIO_SIRENA = SABOTAGGIO_LETTORE + 1;
                //sabotaggio bus sirene
                SAB_SL_BUS = SABOTAGGIO_SIRENA + 1;
                //sabotaggio monitor
                SABOTAGGIO_V_MONITOR = SAB_SL_BUS + 1;
                //scomparsa expander
                SCOMPARSA_EXPANDER = SABOTAGGIO_V_MONITOR + 1;
                //scomparsa tastiera
                SCOMPARSA_TASTIERA = SCOMPARSA_EXPANDER + 1;
                //scomparsa lettore
                SCOMPARSA_LETTORE = SCOMPARSA_TASTIERA + 1;
                //scomparsa sirena
                SCOMPARSA_SIRENA = SCOMPARSA_LETTORE + 1;
                //scomparsa sirena su bus sirene
                SCO_SL_BUS = SCOMPARSA_SIRENA + 1;
                //scomparsa monitor
                SCOMPARSA_V_MONITOR = SCO_SL_BUS + 1;
                //oscuramento radio
                OSCURAMENTO_RADIO = SCOMPARSA_V_MONITOR + 1;
                //batteria bassa zone wireless
                BATTERIA_BASSA_ZONA_WIRELESS = OSCURAMENTO_RADIO+1;
                //scomparsa zona wireless
                SCOMPARSA_ZONA_WIRELESS = BATTERIA_BASSA_ZONA_WIRELESS + 1;
                //riconoscimento
                RICONOSCIMENTO = SCOMPARSA_ZONA_WIRELESS + 1;
                //codice falso
                CODICE_FALSO = RICONOSCIMENTO + 1;
                //chiave falsa
                CHIAVE_FALSA = CODICE_FALSO + 1;
                //stato gsm
                GUASTO_GSM = CHIAVE_FALSA + 1;
                //stato guasto linea telefonica
                GUASTO_LINEA_TELEFONICA = GUASTO_GSM + 1;
                //evento test periodico
                EVENTO_TEST_PERIODICO = GUASTO_LINEA_TELEFONICA + 1;
                //perdita datario
                PERDITA_DATARIO = EVENTO_TEST_PERIODICO + 1;
                // messaggio logger v 70
                LOGGER_70 = PERDITA_DATARIO + 1;
                // telefonata ok
                TELEFONATA_OK = LOGGER_70 + 1;
                // ingresso in programmazione
                INGRESSO_IN_PROGRAMMAZIONE = TELEFONATA_OK + 1;
                // telefonata in corso
                TELEFONATA_IN_CORSO = INGRESSO_IN_PROGRAMMAZIONE + 1;
                // fallito_sms
                FALLITO_SMS = TELEFONATA_IN_CORSO + 1;
                //malfunzionamento uscita
                MALFUNZIONAMENTO_USCITA = FALLITO_SMS + 1;
                //credito_scarso
                CREDITO_SCARSO = MALFUNZIONAMENTO_USCITA + 1;

				//OFFSET DEGLI EVENTI
				IDX_ALLARME_ZONA = 0;
				// The same 0-based index sequence as the other cases. It ends at IDX_MISCELANNEA =
				// 72.
				IDX_SABOTAGGIO_TERMINALE = (IDX_ALLARME_ZONA + 1);
				IDX_ALLARME_PARTIZIONE_INS_TOTALE = IDX_SABOTAGGIO_TERMINALE + 1;
				IDX_ALLARME_PARTIZIONE_INS_PERIMETRALE = (IDX_ALLARME_PARTIZIONE_INS_TOTALE + 1);
				IDX_SABOTAGGIO_PARTIZIONE = (IDX_ALLARME_PARTIZIONE_INS_PERIMETRALE + 1);
				IDX_ESCLUSIONE_ZONA = (IDX_SABOTAGGIO_PARTIZIONE + 1);
				IDX_TEMPOREALE_ZONE = (IDX_ESCLUSIONE_ZONA + 1);
				IDX_PARTIZIONE_NON_PRONTA_INS = (IDX_TEMPOREALE_ZONE + 1);
				IDX_RICHIESTA_INS_PARTIZIONE = (IDX_PARTIZIONE_NON_PRONTA_INS + 1);
				IDX_RICHIESTA_INS_PARTIZIONE_STAY = (IDX_RICHIESTA_INS_PARTIZIONE + 1);
				IDX_INSERIMENTO_EFF_PART = (IDX_RICHIESTA_INS_PARTIZIONE_STAY + 1);
				IDX_INSERIMENTO_EFF_PART_STAY = (IDX_INSERIMENTO_EFF_PART + 1);
				IDX_DISARM_AREA = (IDX_INSERIMENTO_EFF_PART_STAY + 1);
				IDX_RESET_PARTIZIONE = (IDX_DISARM_AREA + 1);
				IDX_TEMPO_DI_USCITA_PARTIZIONE = (IDX_RESET_PARTIZIONE + 1);
				IDX_TEMPO_DI_INGRESSO_PARTIZIONE = (IDX_TEMPO_DI_USCITA_PARTIZIONE + 1);
				IDX_TEMPO_DI_PREAVVISO_PARTIZIONE = (IDX_TEMPO_DI_INGRESSO_PARTIZIONE + 1);
				IDX_RICHIESTA_STRAORDINARIO_PARTIZIONE = (IDX_TEMPO_DI_PREAVVISO_PARTIZIONE + 1);
				IDX_CAMPANELLO_PARTIZIONE = (IDX_RICHIESTA_STRAORDINARIO_PARTIZIONE + 1);
				IDX_FORZINS_PARTIZIONE = (IDX_CAMPANELLO_PARTIZIONE + 1);
				IDX_MANCATO_INS_AREA = (IDX_FORZINS_PARTIZIONE + 1);
				IDX_RICONOSCIMENTO_CODICE_UTENTE = (IDX_MANCATO_INS_AREA + 1);
				IDX_RICONOSCIMENTO_CHIAVE_VALIDA = (IDX_RICONOSCIMENTO_CODICE_UTENTE + 1);
				IDX_RICONOSCIMENTO_CODICE_SU_TASTIERA = (IDX_RICONOSCIMENTO_CHIAVE_VALIDA + 1);
				IDX_RICONOSCIMENTO_CHIAVE_SU_LETTORE = (IDX_RICONOSCIMENTO_CODICE_SU_TASTIERA + 1);
				IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE = (IDX_RICONOSCIMENTO_CHIAVE_SU_LETTORE + 1);
				IDX_RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE = (IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE + 1);
				IDX_TELEFONATA_FALLITA = (IDX_RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE + 1);
				IDX_TIMER = (IDX_TELEFONATA_FALLITA + 1);
				IDX_TERMOSTATO_TASTIERA = (IDX_TIMER + 1);
				IDX_SCENARIO = (IDX_TERMOSTATO_TASTIERA + 1);
				IDX_PROGRAMMABILE = (IDX_SCENARIO + 1);
				IDX_SUPERTASTO = (IDX_PROGRAMMABILE + 1);
				IDX_PANICO = (IDX_SUPERTASTO + 1);
				IDX_TEST_PERIODICI = (IDX_PANICO + 1);
				IDX_SABOTAGGIO_CENTRALE_ANTIAPERTURA = (IDX_TEST_PERIODICI + 1);
				IDX_SABOTAGGIO_CENTRALE_ANTISTRAPPO = (IDX_SABOTAGGIO_CENTRALE_ANTIAPERTURA + 1);
				IDX_GUASTO_FUSIBILE_ZONE = (IDX_SABOTAGGIO_CENTRALE_ANTISTRAPPO + 1);
				IDX_GUASTO_FUSIBILE_IBUS = (IDX_GUASTO_FUSIBILE_ZONE + 1);
				IDX_BATTERIA_INEFF = (IDX_GUASTO_FUSIBILE_IBUS + 1);
				IDX_MANCANZA_RETE = (IDX_BATTERIA_INEFF + 1);
				IDX_SABOTAGGIO_EXPANDER = (IDX_MANCANZA_RETE + 1);
				IDX_SABOTAGGIO_TASTIERA = (IDX_SABOTAGGIO_EXPANDER + 1);
				IDX_SABOTAGGIO_LETTORE = (IDX_SABOTAGGIO_TASTIERA + 1);
				IDX_SABOTAGGIO_SIRENA = (IDX_SABOTAGGIO_LETTORE + 1);
				IDX_SAB_SL_BUS = (IDX_SABOTAGGIO_SIRENA + 1);
				IDX_SABOTAGGIO_V_MONITOR = (IDX_SAB_SL_BUS + 1);
				IDX_SABOTAGGIO_VIDEO = (IDX_SABOTAGGIO_V_MONITOR + 1);
				IDX_SCOMPARSA_EXPANDER = (IDX_SABOTAGGIO_VIDEO + 1);
				IDX_SCOMPARSA_TASTIERA = (IDX_SCOMPARSA_EXPANDER + 1);
				IDX_SCOMPARSA_LETTORE = (IDX_SCOMPARSA_TASTIERA + 1);
				IDX_SCOMPARSA_SIRENA = (IDX_SCOMPARSA_LETTORE + 1);
				IDX_SCO_SL_BUS = (IDX_SCOMPARSA_SIRENA + 1);
				IDX_SCOMPARSA_V_MONITOR = (IDX_SCO_SL_BUS + 1);
				IDX_SCOMPARSA_VIDEO = (IDX_SCOMPARSA_V_MONITOR + 1);
				IDX_OSCURAMENTO_RADIO = (IDX_SCOMPARSA_VIDEO + 1);
				IDX_BATTERIA_BASSA_ZONA_WIRELESS = (IDX_OSCURAMENTO_RADIO + 1);
				IDX_SCOMPARSA_ZONA_WIRELESS = (IDX_BATTERIA_BASSA_ZONA_WIRELESS + 1);
				IDX_RICONOSCIMENTO = (IDX_SCOMPARSA_ZONA_WIRELESS + 1);
				IDX_CODICE_FALSO = (IDX_RICONOSCIMENTO + 1);
				IDX_CHIAVE_FALSA = (IDX_CODICE_FALSO + 1);
				IDX_GUASTO_GSM = (IDX_CHIAVE_FALSA + 1);
				IDX_GUASTO_LINEA_TELEFONICA = (IDX_GUASTO_GSM + 1);
				IDX_EVENTO_TEST_PERIODICO = (IDX_GUASTO_LINEA_TELEFONICA + 1);
				IDX_PERDITA_DATARIO = (IDX_EVENTO_TEST_PERIODICO + 1);
				IDX_LOGGER_70 = (IDX_PERDITA_DATARIO + 1); 
				IDX_TELEFONATA_OK = (IDX_LOGGER_70 + 1); 
				IDX_INGRESSO_IN_PROGRAMMAZIONE = (IDX_TELEFONATA_OK + 1); 
				IDX_TELEFONATA_IN_CORSO = (IDX_INGRESSO_IN_PROGRAMMAZIONE + 1); 
				IDX_FALLITO_SMS = (IDX_TELEFONATA_IN_CORSO + 1);	
				IDX_MALFUNZIONAMENTO_USCITA	= (IDX_FALLITO_SMS + 1);
				IDX_CREDITO_SCARSO = (IDX_MALFUNZIONAMENTO_USCITA + 1);
				IDX_MISCELANNEA = (IDX_CREDITO_SCARSO+1);
				// Fixed at 99, not part of the chain.
				IDX_CONN_GPRS_PERSA = 99;

				//TIPI EVENTI
				EVENTO_COMBINATORE_AUTOMATICO = 2;
				// Event types 2 and 3, as in every case.
				EVENTO_PRIORITARIO = 3;
                
                //MESSAGGI OPZIONALI
                EVENTO_COMBINATORE_MESSAGGIO_DI_INDIRIZZO = 15;
                // Local activation 0 and local restore 1.
                EVENTO_COMBINATORE_MESSAGGIO_ATTIVAZIONE_LOCALE = 0;
                EVENTO_COMBINATORE_MESSAGGIO_RIPRISTINO_LOCALE = 1;

                // The only optional flag that follows SIZE_DATAMESS.
                EVENTO_OPT_LOGGABLE_ON = SIZE_DATAMESS;
                EVENTO_OPT_LOGGABLE_OFF = 11;
                EVENTO_OPT_EVENTO_PERIODICO = 12;
                EVENTO_OPT_SILENZIOSO = 13;
                EVENTO_OPT_RESET_CODA_TELEFONICA = 14;

                //codici speciali prog di indirizzo per le proximity
                CMD_INIZIO_PRG_IND_PROXI = (0x4000 + 9);
                // 0x4000 + 10 = 16394, as in every case.
                CMD_FINE_PRG_IND_PROXI = (0x4000 + 10);

                // Ends the MARVIN case. This is the only case so far that also sets
                // MAX_NUM_EXPANDER_RICEVITORE; SP4 below sets it too.
                break;
			// SP4 has only 2 partitions. Every partition-sized block in its offset chain is
			// therefore 2 wide, and all later offsets are smaller than for the other panels. For
			// example, ALLARME_PARTIZIONE_INS_TOTALE = 480 + 240 = 720, and
			// ALLARME_PARTIZIONE_INS_PERIMETRALE = 722.
			case (byte)Costanti_versioni.VER_1_3_0_SP4:
				//numero max messaggi
				MAX_NUM_MESSAGGI = 500;
				//grandezza della memoria dati
				SIZE_DATA_FLASH = 4325376;
				//numero max tipi telefonici
				MAX_NUM_TIPI_TELEFONICI = 12;
				//numero max tipi inserimento
				MAX_NUM_TIPI_INSERIMENTO = 5; //inserimento totale, perimetrale, escluse, si pronta, no pronta
				//numero max maschere uscite
				MAX_NUM_MASK_USCITE = 31;
				//numero max tipi zone
				MAX_NUM_TIPI_ZONE = 12;
				//numero massimo tipi di bilanciamento delle zone
				MAX_NUM_BILANCIAMENTO = 7;
				//numero massimo tipi di bilanciamento delle zone
				MAX_NUM_STATI_BILANCIAMENTO = 5;
				//numero massimo di righe
				MAX_NUM_RIGHE = 16;
				//numero massimo di colonne
				MAX_NUM_COLONNE = 20;
				//numero dati per icona
				MAX_NUM_DATI_ICONA = 42;
				//numero massimo di icone
				MAX_NUM_ICONE = 80;
				//numero max partizioni
				MAX_NUM_PARTIZIONI = 2;
				//dati per partizioni
				MAX_NUM_DATI_PARTIZIONI = SIZE_DATAMESS; //numero dati base + numero messaggi liberi
				//numero max timer
				MAX_NUM_TIMERS = 20;
				//numero di dati per temporizzatore
				MAX_NUM_DATI_TIMERS = 180;
				//numero max dati terminale
				MAX_NUM_DATI_TERMINALI = 12;
				//numero di dati per ogni zona
				MAX_NUM_DATI_ZONE = 11;
				//numero max numeri di telefono
				MAX_NUM_TELEFONO = 15;
				//numero max dati telefono
				MAX_NUM_DATI_TELEFONO = (12 + 8 + 8 + 2 + 1 + 2 + 1);
				//numero max cifre telefono
				MAX_NUM_CIFRE_TELEFONO = 20;
				//numero max eccezioni
				MAX_NUM_EXCEPTIONS = 15;
				//numero giorni settimana
				MAX_NUM_DAYSOFWEEK = 7;
				//numero max maschere evento
				MAX_NUM_MODI_INS = 30;
				//numero dati maschere evento
				MAX_NUM_DATI_MODI_INS = (4 + 14);
				//numero max macro
				MAX_NUM_MACRO = 38;
				//numero massimo chiavi
				MAX_NUM_CHIAVI = 150;
				//numero dati per chiave
				MAX_NUM_DATI_CHIAVI = 22; //22 per ms, 8 per bs251 e 2 oem
				//numero massimo chiavi
				MAX_NUM_CODICI = 50;
				//numero dati per chiave
				MAX_NUM_DATI_CODICI = 128;
				//massimo numero dei tasti di funzione sulle tastiere
				MAX_TASTI_FUNZIONE = 12;
				//massimo numero dei tasti di funzione sulle tastiere
				MAX_TASTI_GENERICI = SIZE_DATAMESS;
				//numero di soglie delle batterie
				MAX_NUM_SOGLIE = 5;
				//max numero terminali
				MAX_NUM_TERMINALI = 15 * 16;
				//massimo numero di uscite fisse
				MAX_NUM_USCITE_FISSE = 5;
				//massimo numero di terminali logici
				MAX_NUM_TERMINALI_LOGICI = 15 * 16;
				//massimo numero di terminali logici
				MAX_NUM_TERMINALI_FISICI = 15 * 16;
				//massimo numero di zone
				MAX_NUM_ZONE = 15 * 16;
				//massimo numero di zone doubling
				MAX_NUM_ZONE_DOUBLING = 15 * 16;
				//massimo numero di terminali commerciali
				MAX_NUM_TERMINALI_COMMERCIALI = 120;
				//massimo numero di intestazioni messaggi
				MAX_NUM_INTESTAZIONI_MESSAGGI = MAX_NUM_TIPI_TELEFONICI; //vedi le CID!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
				//massimo numero di eventi
				MAX_NUM_EVENTI = 4000;
				//massimo numero di eventi liberi
				MAX_NUM_EVENTI_LIBERI = 79;
				//massimo numero di dati per evento
				MAX_NUM_DATI_EVENTI = 32;
				//number of keypads
				MAX_NUM_TASTIERE = 15;
				//number of keypad function keys
				MAX_NUM_F_TASTIERE = 12;
				//number of data per keypad
				MAX_NUM_DATI_TASTIERE = 65;
				//number of proximites
				MAX_NUM_PROXI = 12;
				//number of data per proximity
				MAX_NUM_DATI_PROXI = 20;
				//number of expander
				MAX_NUM_EXPANDER = 40;
				//number of sirens
				MAX_NUM_SIRENE = 8;
				//massimo numero di sensori video
				MAX_NUM_SENSORIVIDEO = 4;
				//number of int evento
				MAX_NUM_INT_EVENTI = 100;
				//numero massimo di eventi loggabili
				MAX_NUM_LOGGER = 4000;
				//numero di dati per ogni evento
				MAX_NUM_DATI_LOGGER = 9;
				//numero di dati per pattern
				MAX_NUM_DATI_PATTERN = 7;
				//numero di dati per termostato
				MAX_NUM_DATI_TERMOSTATO = 195;
				//numero massimo programmabili
				MAX_NUM_PROGRAMMABILE = 50;
				//inizializzazione dati
				MESS_LIBERI = 165; //inizializzazione dati
				// Same MESS_* values as the other cases.
				MESS_MODIINS = 30; //inizializzazione dati
				MESS_MACRO = 37; //inizializzazione dati
				MESS_FREE1 = 8; //inizializzazione dati
				MESS_BASE = 25; //inizializzazione dati
				MESS_FREE2 = 5; //inizializzazione dati
				MESS_CASELLAVOCALE = 0; //inizializzazione dati
				MESS_ZONE = 100; //inizializzazione dati
				MESS_PARTIZIONI = 15; //inizializzazione dati
				MESS_CODICI = SIZE_DATAMESS; //inizializzazione dati
				MESS_CHIAVI = SIZE_DATAMESS; //inizializzazione dati
				MESS_TASTIERE = 5; //inizializzazione dati
				MESS_PROXI = 5; //inizializzazione dati
				MESS_SUPERTASTI = 3; //inizializzazione dati
				MESS_FREE3 = 7; //inizializzazione dati
				MESS_BASE2 = 0; //inizializzazione dati
				MESS_UTENTE = 0; //inizializzazione dati
				MESS_EVENTO = 65; //inizializzazione dati
				MESS_FREE4 = 8; //inizializzazione dati
				MESS_LIBERI2 = 15; //inizializzazione dati

				//modalità programma
				PROGRAM_MODE = 1;
				// Same partition option values 5, 6 and 7.
				PART_AUTORESET = 5;
				PART_SELF_ARM = 6;
				PART_RESET_TEL = 7;

				//numero massimo sensori bs200
				MAX_NUM_SENSORI_RICEVITORE = 50;

				//numero massimo sensori expander 
				MAX_NUM_EXPANDER_RICEVITORE = 30;

				//numero massimo sensori bs200
				MAX_NUM_SMARTLINK = 1;

				//numero di dati per ogni chiave
				MAX_NUM_DATI_CHIAVI_CRIPT = 32;
				//numero massimo di eventi misti
				MAX_NUM_EV_MISCELANNEA = 68;

				//OFFSET DEGLI EVENTI STATO
				//allarme zona
				ALLARME_ZONA = 0;
				//sabotaggio terminale
				SABOTAGGIO_TERMINALE = ALLARME_ZONA + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING; //rispetto a quella standard dovrebbe essere MAX_NUM_ZONE + MAX_NUM_DT, ma nella vecchia versione non veniva operato lo split sui messaggi
				//allarme_partizione_ins_totale
				ALLARME_PARTIZIONE_INS_TOTALE = SABOTAGGIO_TERMINALE + MAX_NUM_ZONE;
				//allarme_partizione_ins_perimetrale
				ALLARME_PARTIZIONE_INS_PERIMETRALE = ALLARME_PARTIZIONE_INS_TOTALE + MAX_NUM_PARTIZIONI;
				//sabotaggio_partizione
				SABOTAGGIO_PARTIZIONE = ALLARME_PARTIZIONE_INS_PERIMETRALE + MAX_NUM_PARTIZIONI;
				//esclusione_zona
				ESCLUSIONE_ZONA = SABOTAGGIO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//tempo_reale_zona
				TEMPOREALE_ZONA = ESCLUSIONE_ZONA + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING;
				//partizione non pronta inserimento
				PARTIZIONE_NON_PRONTA_INS = TEMPOREALE_ZONA + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING;
				//richiesta inserimento partizione
				RICHIESTA_INS_PARTIZIONE = PARTIZIONE_NON_PRONTA_INS + MAX_NUM_PARTIZIONI;
				//inserimento rapido partizione
				RICHIESTA_INS_PARTIZIONE_STAY = RICHIESTA_INS_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//inserimento efficace in partizione
				INSERIMENTO_EFF_PART = RICHIESTA_INS_PARTIZIONE_STAY + MAX_NUM_PARTIZIONI;
				//inserimento rapido efficace in partizione
				INSERIMENTO_EFF_PART_STAY = INSERIMENTO_EFF_PART + MAX_NUM_PARTIZIONI;
				//disattivazione area
				DISARM_AREA = INSERIMENTO_EFF_PART_STAY + 1;
				//reset partizione
				RESET_PARTIZIONE = DISARM_AREA + MAX_NUM_PARTIZIONI;
				//tempo di uscita partizione
				TEMPO_DI_USCITA_PARTIZIONE = RESET_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//tempo di ingresso partizione
				TEMPO_DI_INGRESSO_PARTIZIONE = TEMPO_DI_USCITA_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//tempo preavviso partizione
				TEMPO_DI_PREAVVISO_PARTIZIONE = TEMPO_DI_INGRESSO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//richiesta straordinario partizione
				RICHIESTA_STRAORDINARIO_PARTIZIONE = TEMPO_DI_PREAVVISO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//campanello partizione
				CAMPANELLO_PARTIZIONE = RICHIESTA_STRAORDINARIO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//forzatura in inserimento partizione
				FORZATURA_PARTIZIONE = CAMPANELLO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//mancato inserimento area
				MANCATO_INS_AREA = FORZATURA_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//riconoscimento codice utente
				RICONOSCIMENTO_CODICE_UTENTE = MANCATO_INS_AREA + MAX_NUM_PARTIZIONI;
				//riconoscimento chiave valida
				RICONOSCIMENTO_CHIAVE_VALIDA = RICONOSCIMENTO_CODICE_UTENTE + MAX_NUM_CODICI;
				//riconoscimento codice su tastiera
				RICONOSCIMENTO_CODICE_SU_TASTIERA = RICONOSCIMENTO_CHIAVE_VALIDA + MAX_NUM_CHIAVI;
				//riconoscimento chiave su lettore
				RICONOSCIMENTO_CHIAVE_SU_LETTORE = RICONOSCIMENTO_CODICE_SU_TASTIERA + MAX_NUM_TASTIERE;
				//riconoscimento codice su partizione
				RICONOSCIMENTO_CODICE_SU_PARTIZIONE = RICONOSCIMENTO_CHIAVE_SU_LETTORE + MAX_NUM_PROXI;
				//riconoscimento chiave su partizione
				RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE = RICONOSCIMENTO_CODICE_SU_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//telefonata fallita
				TELEFONATA_FALLITA = RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//timer eseguito
				TIMER = TELEFONATA_FALLITA + MAX_NUM_TELEFONO;
				//termostato di tastiera
				TERMOSTATO_TASTIERA = TIMER + MAX_NUM_TIMERS;
				//maschera evento eseguita
				SCENARIO = TERMOSTATO_TASTIERA + MAX_NUM_TASTIERE;
				//programmabile eseguita
				PROGRAMMABILE = SCENARIO + MAX_NUM_MODI_INS;
				//supertasto premuto
				SUPERTASTO = PROGRAMMABILE + MAX_NUM_PROGRAMMABILE;
				//panico
				PANICO = SUPERTASTO + 3;
				//TEST PERIODICI
				TEST_PERIODICI = PANICO + 15;
				//sabotaggio centrale antiapertura
				SABOTAGGIO_CENTRALE_ANTIAPERTURA = TEST_PERIODICI + 4;
				//sabotaggio centrale antistrappo
				SABOTAGGIO_CENTRALE_ANTISTRAPPO = SABOTAGGIO_CENTRALE_ANTIAPERTURA + 1;
				//guasto fusibile zone
				GUASTO_FUSIBILE_ZONE = SABOTAGGIO_CENTRALE_ANTISTRAPPO + 1;
				//guasto fusibile ibus
				GUASTO_FUSIBILE_IBUS = GUASTO_FUSIBILE_ZONE + 1;
				//batterie inefficienti o assenti
				BATTERIA_INEFF = GUASTO_FUSIBILE_IBUS + 1;
				//mancanza rete elettrica
				MANCANZA_RETE = BATTERIA_INEFF + 1;
				//sabotaggio expander
				SABOTAGGIO_EXPANDER = MANCANZA_RETE + 1;
				//sabotaggio tastiera
				SABOTAGGIO_TASTIERA = SABOTAGGIO_EXPANDER + 1;
				//sabotaggio lettore
				SABOTAGGIO_LETTORE = SABOTAGGIO_TASTIERA + 1;
				//sabotaggio sirena
				SABOTAGGIO_SIRENA = SABOTAGGIO_LETTORE + 1;
				//sabotaggio bus sirene
				SAB_SL_BUS = SABOTAGGIO_SIRENA + 1;
				//sabotaggio monitor
				SABOTAGGIO_V_MONITOR = SAB_SL_BUS + 1;
				//scomparsa expander
				SCOMPARSA_EXPANDER = SABOTAGGIO_V_MONITOR + 1;
				//scomparsa tastiera
				SCOMPARSA_TASTIERA = SCOMPARSA_EXPANDER + 1;
				//scomparsa lettore
				SCOMPARSA_LETTORE = SCOMPARSA_TASTIERA + 1;
				//scomparsa sirena
				SCOMPARSA_SIRENA = SCOMPARSA_LETTORE + 1;
				// scomparsa sirena su bus sirene
				SCO_SL_BUS = SCOMPARSA_SIRENA + 1;
				//scomparsa monitor
				SCOMPARSA_V_MONITOR = SCO_SL_BUS + 1;
				//oscuramento radio
				OSCURAMENTO_RADIO = SCOMPARSA_V_MONITOR + 1;
				//batteria bassa zone wireless
				BATTERIA_BASSA_ZONA_WIRELESS = OSCURAMENTO_RADIO + 1;
				//scomparsa zona wireless
				SCOMPARSA_ZONA_WIRELESS = BATTERIA_BASSA_ZONA_WIRELESS + 1;
				//riconoscimento
				RICONOSCIMENTO = SCOMPARSA_ZONA_WIRELESS + 1;
				//codice falso
				CODICE_FALSO = RICONOSCIMENTO + 1;
				//chiave falsa
				CHIAVE_FALSA = CODICE_FALSO + 1;
				//stato gsm
				GUASTO_GSM = CHIAVE_FALSA + 1;
				//stato guasto linea telefonica
				GUASTO_LINEA_TELEFONICA = GUASTO_GSM + 1;
				//evento test periodico
				EVENTO_TEST_PERIODICO = GUASTO_LINEA_TELEFONICA + 1;
				//perdita datario
				PERDITA_DATARIO = EVENTO_TEST_PERIODICO + 1;
				// messaggio logger v 70
				LOGGER_70 = PERDITA_DATARIO + 1;
				// telefonata ok
				TELEFONATA_OK = LOGGER_70 + 1;
				// ingresso in programmazione
				INGRESSO_IN_PROGRAMMAZIONE = TELEFONATA_OK + 1;
				// telefonata in corso
				TELEFONATA_IN_CORSO = INGRESSO_IN_PROGRAMMAZIONE + 1;
				// fallito_sms
				FALLITO_SMS = TELEFONATA_IN_CORSO + 1;
				//malfunzionamento uscita
				MALFUNZIONAMENTO_USCITA = FALLITO_SMS + 1;
				//credito_scarso
				CREDITO_SCARSO = MALFUNZIONAMENTO_USCITA + 1;

				//OFFSET DEGLI EVENTI
				IDX_ALLARME_ZONA = 0;
				// The same 0-based index sequence as the other cases. The partition count affects
				// only the offsets, not these indices.
				IDX_SABOTAGGIO_TERMINALE = (IDX_ALLARME_ZONA + 1);
				IDX_ALLARME_PARTIZIONE_INS_TOTALE = IDX_SABOTAGGIO_TERMINALE + 1;
				IDX_ALLARME_PARTIZIONE_INS_PERIMETRALE = (IDX_ALLARME_PARTIZIONE_INS_TOTALE + 1);
				IDX_SABOTAGGIO_PARTIZIONE = (IDX_ALLARME_PARTIZIONE_INS_PERIMETRALE + 1);
				IDX_ESCLUSIONE_ZONA = (IDX_SABOTAGGIO_PARTIZIONE + 1);
				IDX_TEMPOREALE_ZONE = (IDX_ESCLUSIONE_ZONA + 1);
				IDX_PARTIZIONE_NON_PRONTA_INS = (IDX_TEMPOREALE_ZONE + 1);
				IDX_RICHIESTA_INS_PARTIZIONE = (IDX_PARTIZIONE_NON_PRONTA_INS + 1);
				IDX_RICHIESTA_INS_PARTIZIONE_STAY = (IDX_RICHIESTA_INS_PARTIZIONE + 1);
				IDX_INSERIMENTO_EFF_PART = (IDX_RICHIESTA_INS_PARTIZIONE_STAY + 1);
				IDX_INSERIMENTO_EFF_PART_STAY = (IDX_INSERIMENTO_EFF_PART + 1);
				IDX_DISARM_AREA = (IDX_INSERIMENTO_EFF_PART_STAY + 1);
				IDX_RESET_PARTIZIONE = (IDX_DISARM_AREA + 1);
				IDX_TEMPO_DI_USCITA_PARTIZIONE = (IDX_RESET_PARTIZIONE + 1);
				IDX_TEMPO_DI_INGRESSO_PARTIZIONE = (IDX_TEMPO_DI_USCITA_PARTIZIONE + 1);
				IDX_TEMPO_DI_PREAVVISO_PARTIZIONE = (IDX_TEMPO_DI_INGRESSO_PARTIZIONE + 1);
				IDX_RICHIESTA_STRAORDINARIO_PARTIZIONE = (IDX_TEMPO_DI_PREAVVISO_PARTIZIONE + 1);
				IDX_CAMPANELLO_PARTIZIONE = (IDX_RICHIESTA_STRAORDINARIO_PARTIZIONE + 1);
				IDX_FORZINS_PARTIZIONE = (IDX_CAMPANELLO_PARTIZIONE + 1);
				IDX_MANCATO_INS_AREA = (IDX_FORZINS_PARTIZIONE + 1);
				IDX_RICONOSCIMENTO_CODICE_UTENTE = (IDX_MANCATO_INS_AREA + 1);
				IDX_RICONOSCIMENTO_CHIAVE_VALIDA = (IDX_RICONOSCIMENTO_CODICE_UTENTE + 1);
				IDX_RICONOSCIMENTO_CODICE_SU_TASTIERA = (IDX_RICONOSCIMENTO_CHIAVE_VALIDA + 1);
				IDX_RICONOSCIMENTO_CHIAVE_SU_LETTORE = (IDX_RICONOSCIMENTO_CODICE_SU_TASTIERA + 1);
				IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE = (IDX_RICONOSCIMENTO_CHIAVE_SU_LETTORE + 1);
				IDX_RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE = (IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE + 1);
				IDX_TELEFONATA_FALLITA = (IDX_RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE + 1);
				IDX_TIMER = (IDX_TELEFONATA_FALLITA + 1);
				IDX_TERMOSTATO_TASTIERA = (IDX_TIMER + 1);
				IDX_SCENARIO = (IDX_TERMOSTATO_TASTIERA + 1);
				IDX_PROGRAMMABILE = (IDX_SCENARIO + 1);
				IDX_SUPERTASTO = (IDX_PROGRAMMABILE + 1);
				IDX_PANICO = (IDX_SUPERTASTO + 1);
				IDX_TEST_PERIODICI = (IDX_PANICO + 1);
				IDX_SABOTAGGIO_CENTRALE_ANTIAPERTURA = (IDX_TEST_PERIODICI + 1);
				IDX_SABOTAGGIO_CENTRALE_ANTISTRAPPO = (IDX_SABOTAGGIO_CENTRALE_ANTIAPERTURA + 1);
				IDX_GUASTO_FUSIBILE_ZONE = (IDX_SABOTAGGIO_CENTRALE_ANTISTRAPPO + 1);
				IDX_GUASTO_FUSIBILE_IBUS = (IDX_GUASTO_FUSIBILE_ZONE + 1);
				IDX_BATTERIA_INEFF = (IDX_GUASTO_FUSIBILE_IBUS + 1);
				IDX_MANCANZA_RETE = (IDX_BATTERIA_INEFF + 1);
				IDX_SABOTAGGIO_EXPANDER = (IDX_MANCANZA_RETE + 1);
				IDX_SABOTAGGIO_TASTIERA = (IDX_SABOTAGGIO_EXPANDER + 1);
				IDX_SABOTAGGIO_LETTORE = (IDX_SABOTAGGIO_TASTIERA + 1);
				IDX_SABOTAGGIO_SIRENA = (IDX_SABOTAGGIO_LETTORE + 1);
				IDX_SAB_SL_BUS = (IDX_SABOTAGGIO_SIRENA + 1);
				IDX_SABOTAGGIO_V_MONITOR = (IDX_SAB_SL_BUS + 1);
				IDX_SABOTAGGIO_VIDEO = (IDX_SABOTAGGIO_V_MONITOR + 1);
				IDX_SCOMPARSA_EXPANDER = (IDX_SABOTAGGIO_VIDEO + 1);
				IDX_SCOMPARSA_TASTIERA = (IDX_SCOMPARSA_EXPANDER + 1);
				IDX_SCOMPARSA_LETTORE = (IDX_SCOMPARSA_TASTIERA + 1);
				IDX_SCOMPARSA_SIRENA = (IDX_SCOMPARSA_LETTORE + 1);
				IDX_SCO_SL_BUS = (IDX_SCOMPARSA_SIRENA + 1);
				IDX_SCOMPARSA_V_MONITOR = (IDX_SCO_SL_BUS + 1);
				IDX_SCOMPARSA_VIDEO = (IDX_SCOMPARSA_V_MONITOR + 1);
				IDX_OSCURAMENTO_RADIO = (IDX_SCOMPARSA_VIDEO + 1);
				IDX_BATTERIA_BASSA_ZONA_WIRELESS = (IDX_OSCURAMENTO_RADIO + 1);
				IDX_SCOMPARSA_ZONA_WIRELESS = (IDX_BATTERIA_BASSA_ZONA_WIRELESS + 1);
				IDX_RICONOSCIMENTO = (IDX_SCOMPARSA_ZONA_WIRELESS + 1);
				IDX_CODICE_FALSO = (IDX_RICONOSCIMENTO + 1);
				IDX_CHIAVE_FALSA = (IDX_CODICE_FALSO + 1);
				IDX_GUASTO_GSM = (IDX_CHIAVE_FALSA + 1);
				IDX_GUASTO_LINEA_TELEFONICA = (IDX_GUASTO_GSM + 1);
				IDX_EVENTO_TEST_PERIODICO = (IDX_GUASTO_LINEA_TELEFONICA + 1);
				IDX_PERDITA_DATARIO = (IDX_EVENTO_TEST_PERIODICO + 1);
				IDX_LOGGER_70 = (IDX_PERDITA_DATARIO + 1); 
				IDX_TELEFONATA_OK = (IDX_LOGGER_70 + 1); 
				IDX_INGRESSO_IN_PROGRAMMAZIONE = (IDX_TELEFONATA_OK + 1); 
				IDX_TELEFONATA_IN_CORSO = (IDX_INGRESSO_IN_PROGRAMMAZIONE + 1); 
				IDX_FALLITO_SMS = (IDX_TELEFONATA_IN_CORSO + 1);	
				IDX_MALFUNZIONAMENTO_USCITA	= (IDX_FALLITO_SMS + 1);
				IDX_CREDITO_SCARSO = (IDX_MALFUNZIONAMENTO_USCITA + 1);
				IDX_MISCELANNEA = (IDX_CREDITO_SCARSO + 1);
				// Fixed at 99, as in every case.
				IDX_CONN_GPRS_PERSA = 99;
				

				//TIPI EVENTI
				EVENTO_COMBINATORE_AUTOMATICO = 2;
				// Event types 2 and 3.
				EVENTO_PRIORITARIO = 3;

				//MESSAGGI OPZIONALI
				EVENTO_COMBINATORE_MESSAGGIO_DI_INDIRIZZO = 15;
				// Local activation 0 and local restore 1.
				EVENTO_COMBINATORE_MESSAGGIO_ATTIVAZIONE_LOCALE = 0;
				EVENTO_COMBINATORE_MESSAGGIO_RIPRISTINO_LOCALE = 1;

				// Only this option follows SIZE_DATAMESS. The others are fixed at 11 to 14.
				EVENTO_OPT_LOGGABLE_ON = SIZE_DATAMESS;
				EVENTO_OPT_LOGGABLE_OFF = 11;
				EVENTO_OPT_EVENTO_PERIODICO = 12;
				EVENTO_OPT_SILENZIOSO = 13;
				EVENTO_OPT_RESET_CODA_TELEFONICA = 14;

				//codici speciali prog di indirizzo per le proximity
				CMD_INIZIO_PRG_IND_PROXI = (0x4000 + 9);
				// 16394, as in every case.
				CMD_FINE_PRG_IND_PROXI = (0x4000 + 10);

				// Ends the SP4 case.
				break;
			//INIZIO COSTANTI RELATIVE ALLE VERSIONI DI SOFTWARE
			//
			//VERSIONE SOFTWARE 0.0.0 SP8
			case (byte)Costanti_versioni.VER_0_0_0_SP8:
				//numero max messaggi
				MAX_NUM_MESSAGGI = 500;
				//grandezza della memoria dati
				SIZE_DATA_FLASH = 4325376;
				//numero max tipi telefonici
				MAX_NUM_TIPI_TELEFONICI = 12;
				//numero max tipi inserimento
				MAX_NUM_TIPI_INSERIMENTO = 5; //inserimento totale, perimetrale, escluse, si pronta, no pronta
				//numero max maschere uscite
				MAX_NUM_MASK_USCITE = 31;
				//numero max tipi zone
				MAX_NUM_TIPI_ZONE = 12;
				//numero massimo tipi di bilanciamento delle zone
				MAX_NUM_BILANCIAMENTO = 7;
				//numero massimo tipi di bilanciamento delle zone
				MAX_NUM_STATI_BILANCIAMENTO = 5;
				//numero massimo di righe
				MAX_NUM_RIGHE = 16;
				//numero massimo di colonne
				MAX_NUM_COLONNE = 20;
				//numero dati per icona
				MAX_NUM_DATI_ICONA = 42;
				//numero massimo di icone
				MAX_NUM_ICONE = 80;
				//numero max partizioni
				MAX_NUM_PARTIZIONI = 30;
				//dati per partizioni
				MAX_NUM_DATI_PARTIZIONI = SIZE_DATAMESS; //numero dati base + numero messaggi liberi
				//numero max timer
				MAX_NUM_TIMERS = 40;
				//numero di dati per temporizzatore
				MAX_NUM_DATI_TIMERS = 180;
				//numero max dati terminale
				MAX_NUM_DATI_TERMINALI = 12;
				//numero di dati per ogni zona
				MAX_NUM_DATI_ZONE = 11;
				//numero max numeri di telefono
				MAX_NUM_TELEFONO = 15;
				//numero max dati telefono
				MAX_NUM_DATI_TELEFONO = (12 + 8 + 8 + 2 + 1 + 2 + 1);
				//numero max cifre telefono
				MAX_NUM_CIFRE_TELEFONO = 20;
				//numero max eccezioni
				MAX_NUM_EXCEPTIONS = 15;
				//numero giorni settimana
				MAX_NUM_DAYSOFWEEK = 7;
				//numero max maschere evento
				MAX_NUM_MODI_INS = 50;
				//numero dati maschere evento
				MAX_NUM_DATI_MODI_INS = (4 + 14);
				//numero max macro
				MAX_NUM_MACRO = 38;
				//numero massimo chiavi
				MAX_NUM_CHIAVI = 150;
				//numero dati per chiave
				MAX_NUM_DATI_CHIAVI = 22; //22 per ms, 8 per bs251 e 2 oem
				//numero massimo chiavi
				MAX_NUM_CODICI = 100;
				//numero dati per chiave
				MAX_NUM_DATI_CODICI = 128;
				//massimo numero dei tasti di funzione sulle tastiere
				MAX_TASTI_FUNZIONE = 12;
				//massimo numero dei tasti di funzione sulle tastiere
				MAX_TASTI_GENERICI = SIZE_DATAMESS;
				//numero di soglie delle batterie
				MAX_NUM_SOGLIE = 5;
				//max numero terminali
				MAX_NUM_TERMINALI = 15 * 16;
				//massimo numero di uscite fisse
				MAX_NUM_USCITE_FISSE = 5;
				//massimo numero di terminali logici
				MAX_NUM_TERMINALI_LOGICI = 15 * 16;
				//massimo numero di terminali logici
				MAX_NUM_TERMINALI_FISICI = 15 * 16;
				//massimo numero di zone
				MAX_NUM_ZONE = 15 * 16;
				//massimo numero di zone doubling
				MAX_NUM_ZONE_DOUBLING = 15 * 16;
				//massimo numero di terminali commerciali
				MAX_NUM_TERMINALI_COMMERCIALI = 240;
				//massimo numero di intestazioni messaggi
				MAX_NUM_INTESTAZIONI_MESSAGGI = MAX_NUM_TIPI_TELEFONICI; //vedi le CID!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
				//massimo numero di eventi
				MAX_NUM_EVENTI = 4000;
				//massimo numero di eventi liberi
				MAX_NUM_EVENTI_LIBERI = 79;
				//massimo numero di dati per evento
				MAX_NUM_DATI_EVENTI = 32;
				//number of keypads
				MAX_NUM_TASTIERE = 15;
				//number of keypad function keys
				MAX_NUM_F_TASTIERE = 12;
				//number of data per keypad
				MAX_NUM_DATI_TASTIERE = 65;
				//number of proximites
				MAX_NUM_PROXI = 30;
				//number of data per proximity
				MAX_NUM_DATI_PROXI = 20;
				//number of expander
				MAX_NUM_EXPANDER = 40;
				//number of sirens
				MAX_NUM_SIRENE = SIZE_DATAMESS;
				//massimo numero di sensori video
				MAX_NUM_SENSORIVIDEO = 4;
				//number of int evento
				MAX_NUM_INT_EVENTI = 103;
				//numero massimo di eventi loggabili
				MAX_NUM_LOGGER = 4000;
				//numero di dati per ogni evento
				MAX_NUM_DATI_LOGGER = 9;
				//numero di dati per pattern
				MAX_NUM_DATI_PATTERN = 7;
				//numero di dati per termostato
				MAX_NUM_DATI_TERMOSTATO = 195;
				//numero massimo programmabili
				MAX_NUM_PROGRAMMABILE = 60;
				//inizializzazione dati
				MESS_LIBERI = 165; //inizializzazione dati
				// Same MESS_* values as the other cases. SP8 has the largest limits: 30
				// partitions, 40 timers, 50 event masks, 100 codes, 30 proximities and 60
				// programmables.
				MESS_MODIINS = 30; //inizializzazione dati
				MESS_MACRO = 37; //inizializzazione dati
				MESS_FREE1 = 8; //inizializzazione dati
				MESS_BASE = 25; //inizializzazione dati
				MESS_FREE2 = 5; //inizializzazione dati
				MESS_CASELLAVOCALE = 0; //inizializzazione dati
				MESS_ZONE = 100; //inizializzazione dati
				MESS_PARTIZIONI = 15; //inizializzazione dati
				MESS_CODICI = SIZE_DATAMESS; //inizializzazione dati
				MESS_CHIAVI = SIZE_DATAMESS; //inizializzazione dati
				MESS_TASTIERE = 5; //inizializzazione dati
				MESS_PROXI = 5; //inizializzazione dati
				MESS_SUPERTASTI = 3; //inizializzazione dati
				MESS_FREE3 = 7; //inizializzazione dati
				MESS_BASE2 = 0; //inizializzazione dati
				MESS_UTENTE = 0; //inizializzazione dati
				MESS_EVENTO = 65; //inizializzazione dati
				MESS_FREE4 = 8; //inizializzazione dati
				MESS_LIBERI2 = 15; //inizializzazione dati

				//modalità programma
				PROGRAM_MODE = 1;
				// Same partition option values 5, 6 and 7.
				PART_AUTORESET = 5;
				PART_SELF_ARM = 6;
				PART_RESET_TEL = 7;

				//numero massimo sensori bs200
				MAX_NUM_SENSORI_RICEVITORE = 50;

				//numero massimo sensori bs200
				MAX_NUM_SMARTLINK = 1;

				//numero di dati per ogni chiave
				MAX_NUM_DATI_CHIAVI_CRIPT = 32;
				//numero massimo di eventi misti
				MAX_NUM_EV_MISCELANNEA = 68;

				//OFFSET DEGLI EVENTI STATO
				//allarme zona
				ALLARME_ZONA = 0;
				//sabotaggio terminale
				SABOTAGGIO_TERMINALE = ALLARME_ZONA + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING; //rispetto a quella standard dovrebbe essere MAX_NUM_ZONE + MAX_NUM_DT, ma nella vecchia versione non veniva operato lo split sui messaggi
				//allarme_partizione_ins_totale
				ALLARME_PARTIZIONE_INS_TOTALE = SABOTAGGIO_TERMINALE + MAX_NUM_ZONE;
				//allarme_partizione_ins_perimetrale
				ALLARME_PARTIZIONE_INS_PERIMETRALE = ALLARME_PARTIZIONE_INS_TOTALE + MAX_NUM_PARTIZIONI;
				//sabotaggio_partizione
				SABOTAGGIO_PARTIZIONE = ALLARME_PARTIZIONE_INS_PERIMETRALE + MAX_NUM_PARTIZIONI;
				//esclusione_zona
				ESCLUSIONE_ZONA = SABOTAGGIO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//tempo_reale_zona
				TEMPOREALE_ZONA = ESCLUSIONE_ZONA + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING;
				//partizione non pronta inserimento
				PARTIZIONE_NON_PRONTA_INS = TEMPOREALE_ZONA + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING;
				//richiesta inserimento partizione
				RICHIESTA_INS_PARTIZIONE = PARTIZIONE_NON_PRONTA_INS + MAX_NUM_PARTIZIONI;
				//inserimento rapido partizione
				RICHIESTA_INS_PARTIZIONE_STAY = RICHIESTA_INS_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//inserimento efficace in partizione
				INSERIMENTO_EFF_PART = RICHIESTA_INS_PARTIZIONE_STAY + MAX_NUM_PARTIZIONI;
				//inserimento rapido efficace in partizione
				INSERIMENTO_EFF_PART_STAY = INSERIMENTO_EFF_PART + MAX_NUM_PARTIZIONI;
				//disattivazione area
				DISARM_AREA = INSERIMENTO_EFF_PART_STAY + 1;
				//reset partizione
				RESET_PARTIZIONE = DISARM_AREA + MAX_NUM_PARTIZIONI;
				//tempo di uscita partizione
				TEMPO_DI_USCITA_PARTIZIONE = RESET_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//tempo di ingresso partizione
				TEMPO_DI_INGRESSO_PARTIZIONE = TEMPO_DI_USCITA_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//tempo preavviso partizione
				TEMPO_DI_PREAVVISO_PARTIZIONE = TEMPO_DI_INGRESSO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//richiesta straordinario partizione
				RICHIESTA_STRAORDINARIO_PARTIZIONE = TEMPO_DI_PREAVVISO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//campanello partizione
				CAMPANELLO_PARTIZIONE = RICHIESTA_STRAORDINARIO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//forzatura in inserimento partizione
				FORZATURA_PARTIZIONE = CAMPANELLO_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//mancato inserimento area
				MANCATO_INS_AREA = FORZATURA_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//riconoscimento codice utente
				RICONOSCIMENTO_CODICE_UTENTE = MANCATO_INS_AREA + MAX_NUM_PARTIZIONI;
				//riconoscimento chiave valida
				RICONOSCIMENTO_CHIAVE_VALIDA = RICONOSCIMENTO_CODICE_UTENTE + MAX_NUM_CODICI;
				//riconoscimento codice su tastiera
				RICONOSCIMENTO_CODICE_SU_TASTIERA = RICONOSCIMENTO_CHIAVE_VALIDA + MAX_NUM_CHIAVI;
				//riconoscimento chiave su lettore
				RICONOSCIMENTO_CHIAVE_SU_LETTORE = RICONOSCIMENTO_CODICE_SU_TASTIERA + MAX_NUM_TASTIERE;
				//riconoscimento codice su partizione
				RICONOSCIMENTO_CODICE_SU_PARTIZIONE = RICONOSCIMENTO_CHIAVE_SU_LETTORE + MAX_NUM_PROXI;
				//riconoscimento chiave su partizione
				RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE = RICONOSCIMENTO_CODICE_SU_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//telefonata fallita
				TELEFONATA_FALLITA = RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE + MAX_NUM_PARTIZIONI;
				//timer eseguito
				TIMER = TELEFONATA_FALLITA + MAX_NUM_TELEFONO;
				//termostato di tastiera
				TERMOSTATO_TASTIERA = TIMER + MAX_NUM_TIMERS;
				//maschera evento eseguita
				SCENARIO = TERMOSTATO_TASTIERA + MAX_NUM_TASTIERE;
				//programmabile eseguita
				PROGRAMMABILE = SCENARIO + MAX_NUM_MODI_INS;
				//supertasto premuto
				SUPERTASTO = PROGRAMMABILE + MAX_NUM_PROGRAMMABILE;
				//panico
				PANICO = SUPERTASTO + 3;
				//TEST PERIODICI
				TEST_PERIODICI = PANICO + 15;
				//sabotaggio centrale antiapertura
				SABOTAGGIO_CENTRALE_ANTIAPERTURA = TEST_PERIODICI + 4;
				//sabotaggio centrale antistrappo
				SABOTAGGIO_CENTRALE_ANTISTRAPPO = SABOTAGGIO_CENTRALE_ANTIAPERTURA + 1;
				//guasto fusibile zone
				GUASTO_FUSIBILE_ZONE = SABOTAGGIO_CENTRALE_ANTISTRAPPO + 1;
				//guasto fusibile ibus
				GUASTO_FUSIBILE_IBUS = GUASTO_FUSIBILE_ZONE + 1;
				//batterie inefficienti o assenti
				BATTERIA_INEFF = GUASTO_FUSIBILE_IBUS + 1;
				//mancanza rete elettrica
				MANCANZA_RETE = BATTERIA_INEFF + 1;
				//sabotaggio expander
				SABOTAGGIO_EXPANDER = MANCANZA_RETE + 1;
				//sabotaggio tastiera
				SABOTAGGIO_TASTIERA = SABOTAGGIO_EXPANDER + 1;
				//sabotaggio lettore
				SABOTAGGIO_LETTORE = SABOTAGGIO_TASTIERA + 1;
				//sabotaggio sirena
				SABOTAGGIO_SIRENA = SABOTAGGIO_LETTORE + 1;
				//sabotaggio bus sirene
				SAB_SL_BUS = SABOTAGGIO_SIRENA + 1;
				//sabotaggio monitor
				SABOTAGGIO_V_MONITOR = SAB_SL_BUS + 1;
				//scomparsa expander
				SCOMPARSA_EXPANDER = SABOTAGGIO_V_MONITOR + 1;
				//scomparsa tastiera
				SCOMPARSA_TASTIERA = SCOMPARSA_EXPANDER + 1;
				//scomparsa lettore
				SCOMPARSA_LETTORE = SCOMPARSA_TASTIERA + 1;
				//scomparsa sirena
				SCOMPARSA_SIRENA = SCOMPARSA_LETTORE + 1;
				// scomparsa sirena su bus sirene
				SCO_SL_BUS = SCOMPARSA_SIRENA + 1;
				//scomparsa monitor
				SCOMPARSA_V_MONITOR = SCO_SL_BUS + 1;
				//oscuramento radio
				OSCURAMENTO_RADIO = SCOMPARSA_V_MONITOR + 1;
				//batteria bassa zone wireless
				BATTERIA_BASSA_ZONA_WIRELESS = OSCURAMENTO_RADIO + 1;
				//scomparsa zona wireless
				SCOMPARSA_ZONA_WIRELESS = BATTERIA_BASSA_ZONA_WIRELESS + 1;
				//riconoscimento
				RICONOSCIMENTO = SCOMPARSA_ZONA_WIRELESS + 1;
				//codice falso
				CODICE_FALSO = RICONOSCIMENTO + 1;
				//chiave falsa
				CHIAVE_FALSA = CODICE_FALSO + 1;
				//stato gsm
				GUASTO_GSM = CHIAVE_FALSA + 1;
				//stato guasto linea telefonica
				GUASTO_LINEA_TELEFONICA = GUASTO_GSM + 1;
				//evento test periodico
				EVENTO_TEST_PERIODICO = GUASTO_LINEA_TELEFONICA + 1;
				//perdita datario
				PERDITA_DATARIO = EVENTO_TEST_PERIODICO + 1;
				// messaggio logger v 70
				LOGGER_70 = PERDITA_DATARIO + 1;
				// telefonata ok
				TELEFONATA_OK = LOGGER_70 + 1;
				// ingresso in programmazione
				INGRESSO_IN_PROGRAMMAZIONE = TELEFONATA_OK + 1;
				// telefonata in corso
				TELEFONATA_IN_CORSO = INGRESSO_IN_PROGRAMMAZIONE + 1;
				// fallito_sms
				FALLITO_SMS = TELEFONATA_IN_CORSO + 1;
				//malfunzionamento uscita
				MALFUNZIONAMENTO_USCITA = FALLITO_SMS + 1;
				//credito_scarso
				CREDITO_SCARSO = MALFUNZIONAMENTO_USCITA + 1;

				//OFFSET DEGLI EVENTI
				IDX_ALLARME_ZONA = 0;
				// The same 0-based index sequence as the other cases.
				IDX_SABOTAGGIO_TERMINALE = (IDX_ALLARME_ZONA + 1);
				IDX_ALLARME_PARTIZIONE_INS_TOTALE = IDX_SABOTAGGIO_TERMINALE + 1;
				IDX_ALLARME_PARTIZIONE_INS_PERIMETRALE = (IDX_ALLARME_PARTIZIONE_INS_TOTALE + 1);
				IDX_SABOTAGGIO_PARTIZIONE = (IDX_ALLARME_PARTIZIONE_INS_PERIMETRALE + 1);
				IDX_ESCLUSIONE_ZONA = (IDX_SABOTAGGIO_PARTIZIONE + 1);
				IDX_TEMPOREALE_ZONE = (IDX_ESCLUSIONE_ZONA + 1);
				IDX_PARTIZIONE_NON_PRONTA_INS = (IDX_TEMPOREALE_ZONE + 1);
				IDX_RICHIESTA_INS_PARTIZIONE = (IDX_PARTIZIONE_NON_PRONTA_INS + 1);
				IDX_RICHIESTA_INS_PARTIZIONE_STAY = (IDX_RICHIESTA_INS_PARTIZIONE + 1);
				IDX_INSERIMENTO_EFF_PART = (IDX_RICHIESTA_INS_PARTIZIONE_STAY + 1);
				IDX_INSERIMENTO_EFF_PART_STAY = (IDX_INSERIMENTO_EFF_PART + 1);
				IDX_DISARM_AREA = (IDX_INSERIMENTO_EFF_PART_STAY + 1);
				IDX_RESET_PARTIZIONE = (IDX_DISARM_AREA + 1);
				IDX_TEMPO_DI_USCITA_PARTIZIONE = (IDX_RESET_PARTIZIONE + 1);
				IDX_TEMPO_DI_INGRESSO_PARTIZIONE = (IDX_TEMPO_DI_USCITA_PARTIZIONE + 1);
				IDX_TEMPO_DI_PREAVVISO_PARTIZIONE = (IDX_TEMPO_DI_INGRESSO_PARTIZIONE + 1);
				IDX_RICHIESTA_STRAORDINARIO_PARTIZIONE = (IDX_TEMPO_DI_PREAVVISO_PARTIZIONE + 1);
				IDX_CAMPANELLO_PARTIZIONE = (IDX_RICHIESTA_STRAORDINARIO_PARTIZIONE + 1);
				IDX_FORZINS_PARTIZIONE = (IDX_CAMPANELLO_PARTIZIONE + 1);
				IDX_MANCATO_INS_AREA = (IDX_FORZINS_PARTIZIONE + 1);
				IDX_RICONOSCIMENTO_CODICE_UTENTE = (IDX_MANCATO_INS_AREA + 1);
				IDX_RICONOSCIMENTO_CHIAVE_VALIDA = (IDX_RICONOSCIMENTO_CODICE_UTENTE + 1);
				IDX_RICONOSCIMENTO_CODICE_SU_TASTIERA = (IDX_RICONOSCIMENTO_CHIAVE_VALIDA + 1);
				IDX_RICONOSCIMENTO_CHIAVE_SU_LETTORE = (IDX_RICONOSCIMENTO_CODICE_SU_TASTIERA + 1);
				IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE = (IDX_RICONOSCIMENTO_CHIAVE_SU_LETTORE + 1);
				IDX_RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE = (IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE + 1);
				IDX_TELEFONATA_FALLITA = (IDX_RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE + 1);
				IDX_TIMER = (IDX_TELEFONATA_FALLITA + 1);
				IDX_TERMOSTATO_TASTIERA = (IDX_TIMER + 1);
				IDX_SCENARIO = (IDX_TERMOSTATO_TASTIERA + 1);
				IDX_PROGRAMMABILE = (IDX_SCENARIO + 1);
				IDX_SUPERTASTO = (IDX_PROGRAMMABILE + 1);
				IDX_PANICO = (IDX_SUPERTASTO + 1);
				IDX_TEST_PERIODICI = (IDX_PANICO + 1);
				IDX_SABOTAGGIO_CENTRALE_ANTIAPERTURA = (IDX_TEST_PERIODICI + 1);
				IDX_SABOTAGGIO_CENTRALE_ANTISTRAPPO = (IDX_SABOTAGGIO_CENTRALE_ANTIAPERTURA + 1);
				IDX_GUASTO_FUSIBILE_ZONE = (IDX_SABOTAGGIO_CENTRALE_ANTISTRAPPO + 1);
				IDX_GUASTO_FUSIBILE_IBUS = (IDX_GUASTO_FUSIBILE_ZONE + 1);
				IDX_BATTERIA_INEFF = (IDX_GUASTO_FUSIBILE_IBUS + 1);
				IDX_MANCANZA_RETE = (IDX_BATTERIA_INEFF + 1);
				IDX_SABOTAGGIO_EXPANDER = (IDX_MANCANZA_RETE + 1);
				IDX_SABOTAGGIO_TASTIERA = (IDX_SABOTAGGIO_EXPANDER + 1);
				IDX_SABOTAGGIO_LETTORE = (IDX_SABOTAGGIO_TASTIERA + 1);
				IDX_SABOTAGGIO_SIRENA = (IDX_SABOTAGGIO_LETTORE + 1);
				IDX_SAB_SL_BUS = (IDX_SABOTAGGIO_SIRENA + 1);
				IDX_SABOTAGGIO_V_MONITOR = (IDX_SAB_SL_BUS + 1);
				IDX_SABOTAGGIO_VIDEO = (IDX_SABOTAGGIO_V_MONITOR + 1);
				IDX_SCOMPARSA_EXPANDER = (IDX_SABOTAGGIO_VIDEO + 1);
				IDX_SCOMPARSA_TASTIERA = (IDX_SCOMPARSA_EXPANDER + 1);
				IDX_SCOMPARSA_LETTORE = (IDX_SCOMPARSA_TASTIERA + 1);
				IDX_SCOMPARSA_SIRENA = (IDX_SCOMPARSA_LETTORE + 1);
				IDX_SCO_SL_BUS = (IDX_SCOMPARSA_SIRENA + 1);
				IDX_SCOMPARSA_V_MONITOR = (IDX_SCO_SL_BUS + 1);
				IDX_SCOMPARSA_VIDEO = (IDX_SCOMPARSA_V_MONITOR + 1);
				IDX_OSCURAMENTO_RADIO = (IDX_SCOMPARSA_VIDEO + 1);
				IDX_BATTERIA_BASSA_ZONA_WIRELESS = (IDX_OSCURAMENTO_RADIO + 1);
				IDX_SCOMPARSA_ZONA_WIRELESS = (IDX_BATTERIA_BASSA_ZONA_WIRELESS + 1);
				IDX_RICONOSCIMENTO = (IDX_SCOMPARSA_ZONA_WIRELESS + 1);
				IDX_CODICE_FALSO = (IDX_RICONOSCIMENTO + 1);
				IDX_CHIAVE_FALSA = (IDX_CODICE_FALSO + 1);
				IDX_GUASTO_GSM = (IDX_CHIAVE_FALSA + 1);
				IDX_GUASTO_LINEA_TELEFONICA = (IDX_GUASTO_GSM + 1);
				IDX_EVENTO_TEST_PERIODICO = (IDX_GUASTO_LINEA_TELEFONICA + 1);
				IDX_PERDITA_DATARIO = (IDX_EVENTO_TEST_PERIODICO + 1);
				IDX_LOGGER_70 = (IDX_PERDITA_DATARIO + 1); 
				IDX_TELEFONATA_OK = (IDX_LOGGER_70 + 1); 
				IDX_INGRESSO_IN_PROGRAMMAZIONE = (IDX_TELEFONATA_OK + 1); 
				IDX_TELEFONATA_IN_CORSO = (IDX_INGRESSO_IN_PROGRAMMAZIONE + 1); 
				IDX_FALLITO_SMS = (IDX_TELEFONATA_IN_CORSO + 1);	
				IDX_MALFUNZIONAMENTO_USCITA	= (IDX_FALLITO_SMS + 1);
				IDX_CREDITO_SCARSO = (IDX_MALFUNZIONAMENTO_USCITA + 1);
				IDX_MISCELANNEA = (IDX_CREDITO_SCARSO + 1);
				// Fixed at 99, as in every case.
				IDX_CONN_GPRS_PERSA = 99;

				

				//TIPI EVENTI
				EVENTO_COMBINATORE_AUTOMATICO = 2;
				// Event types 2 and 3.
				EVENTO_PRIORITARIO = 3;

				//MESSAGGI OPZIONALI
				EVENTO_COMBINATORE_MESSAGGIO_DI_INDIRIZZO = 15;
				// Local activation 0 and local restore 1.
				EVENTO_COMBINATORE_MESSAGGIO_ATTIVAZIONE_LOCALE = 0;
				EVENTO_COMBINATORE_MESSAGGIO_RIPRISTINO_LOCALE = 1;

				// Only this option follows SIZE_DATAMESS.
				EVENTO_OPT_LOGGABLE_ON = SIZE_DATAMESS;
				EVENTO_OPT_LOGGABLE_OFF = 11;
				EVENTO_OPT_EVENTO_PERIODICO = 12;
				EVENTO_OPT_SILENZIOSO = 13;
				EVENTO_OPT_RESET_CODA_TELEFONICA = 14;

				//codici speciali prog di indirizzo per le proximity
				CMD_INIZIO_PRG_IND_PROXI = (0x4000 + 9);
				// 16394, as in every case.
				CMD_FINE_PRG_IND_PROXI = (0x4000 + 10);

				// Ends the SP8 case. There is no default branch, so an unlisted panel type only
				// runs the assignments that follow.
				break;
		}
	
        // Everything from here runs for every TipoCentrale, including types that match no case.
        // These values never depend on the panel type.
        CODICI_OPZ_UTENTE_PRIMARIO = 7;

        // 40 equals the largest MAX_NUM_TIMERS set in any case (SP8).
        MAX_NUM_TEMPORIZZATORI = 40;

        MAX_NUM_CHIAVI_BS100_BS200 = 100;

        // Each *_EVENTI value equals the largest per-panel limit above: partitions 30, codes 100,
        // keys 150, keypads 15, proximities 30, phone numbers 15, timers 40, event masks 50 and
        // programmables 60. A size taken from these is therefore never smaller than the same limit
        // for any of the four panels. If a case's limit is raised past one of these, the matching
        // value here has to be raised too.
        MAX_NUM_PARTIZIONI_EVENTI = 30;
        MAX_NUM_CODICI_EVENTI = 100;
        MAX_NUM_CHIAVI_EVENTI = 150;
        MAX_NUM_TASTIERE_EVENTI = 15;
        // No case sets a thermostat count to compare with. 30 matches the partition and proximity
        // values beside it.
        MAX_NUM_TERMOSTATO_EVENTI = 30;
        MAX_NUM_PROXI_EVENTI = 30;
        MAX_NUM_TELEFONO_EVENTI = 15;
        MAX_NUM_TIMERS_EVENTI = 40;
        MAX_NUM_MODI_INS_EVENTI = 50;
        MAX_NUM_PROGRAMMABILE_EVENTI = 60;

        // The code options take positions 0 to 6 here, with 7 for the primary user above. A new
        // option needs a value not already used in 0 to 7.
        CODICI_OPZ_FILTRO_CON_AREE = 0;
        CODICI_OPZ_MENU_TESTO = 1;
        CODICI_OPZ_MENU_UTENTE = 2;
        CODICI_OPZ_VOICE_ON = 3;
        CODICI_OPZ_REMOTO = 4;
        CODICI_OPZ_RONDA = 5;
        CODICI_OPZ_FISSO = 6;
	}
    }
}
