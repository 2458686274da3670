/*
 * Maps a category index, dettaglio, to one slice of a single flat numbering. In that numbering
 * every family owns a block whose size is one or more MAX_NUM_* counts, or a fixed literal. The
 * one method compares dettaglio with each IDX_ constant in turn. On a match it writes the block's
 * start to LBound and its end to UBound through ref parameters, so the caller passes in two shorts
 * and reads them back. Blocks follow each other in the order the branches appear, and every LBound
 * expression repeats the previous branch's UBound expression. Changing or inserting one family's
 * size therefore moves every block after it.
 */
using System;

namespace PrilaZa.Program
{
    public partial class general
    {
        /// <summary>
        /// The method has no default branch. If dettaglio matches none of the IDX_ constants,
        /// neither ref parameter is written, and the caller gets back whatever it passed in; a
        /// caller that needs a sentinel must set it before the call. Each test is a plain if, not
        /// else-if, so every test runs on every call; if two IDX_ constants ever held the same
        /// value, the last matching branch would set the bounds. Each sum is computed first and
        /// then narrowed by Convert.ToInt16, which throws OverflowException instead of wrapping
        /// when a total leaves the short range.
        /// </summary>
        public static void DeterminaLUBound_NoMSC(int dettaglio, ref short LBound, ref short UBound)
        {
            // The first block starts at 0 and is MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING wide. The
            // comments below follow one running example: MAX_NUM_ZONE = 10, MAX_NUM_ZONE_DOUBLING
            // = 5, MAX_NUM_PARTIZIONI_EVENTI = 8. With these counts this branch gives LBound 0 and
            // UBound 15. In this branch and every later one, UBound minus LBound is exactly the
            // width the branch adds.
            if (dettaglio == IDX_ALLARME_ZONA)
            {
                // The literal 0 is a constant that fits in a short, so it converts implicitly and
                // needs no Convert call, unlike every other bound here.
                LBound = 0;
                // This end value is the start value of the next branch. With the running example
                // it is 10 + 5 = 15.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING));
            }
            // The second block begins where the first ends and is only MAX_NUM_ZONE wide, because
            // it has no MAX_NUM_ZONE_DOUBLING term. Running example: LBound 15, UBound 25.
            if (dettaglio == IDX_SABOTAGGIO_TERMINALE)
            {
                // The start copies the first branch's UBound expression term for term. Every later
                // LBound keeps this rule, so checking a boundary means comparing two expressions
                // for the same multiset of terms.
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE));
            }
            // This is the first block MAX_NUM_PARTIZIONI_EVENTI wide. Its start is two
            // MAX_NUM_ZONE terms and one MAX_NUM_ZONE_DOUBLING term. Running example: 10 + 5 + 10
            // = 25, so the block spans 25 to 33.
            if (dettaglio == IDX_ALLARME_PARTIZIONE_INS_TOTALE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE));
                // The end adds one MAX_NUM_PARTIZIONI_EVENTI to the start. From here on, each
                // branch's extra term is its width.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the second MAX_NUM_PARTIZIONI_EVENTI-wide block in a row. Running example:
            // 33 to 41. Its LBound repeats the UBound of IDX_ALLARME_PARTIZIONE_INS_TOTALE,
            // including the MAX_NUM_PARTIZIONI_EVENTI term that branch added.
            if (dettaglio == IDX_ALLARME_PARTIZIONE_INS_PERIMETRALE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the third MAX_NUM_PARTIZIONI_EVENTI-wide block in a row. Running example: 41
            // to 49. After it the layout goes back to blocks sized by MAX_NUM_ZONE plus
            // MAX_NUM_ZONE_DOUBLING, so the three MAX_NUM_PARTIZIONI_EVENTI terms sit between zone
            // terms in every later expression.
            if (dettaglio == IDX_SABOTAGGIO_PARTIZIONE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This block is MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING wide, the same width as the first
            // block and not the narrower second one. Running example: 49 to 64, which is 15 slots.
            if (dettaglio == IDX_ESCLUSIONE_ZONA)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
                // The end adds one MAX_NUM_ZONE term and one MAX_NUM_ZONE_DOUBLING term, split
                // across the line break. A maintainer editing it must keep both terms, or every
                // later bound shifts by the missing count.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING));
            }
            // This is the second block MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING wide, directly after
            // the first. Running example: 64 to 79.
            if (dettaglio == IDX_TEMPOREALE_ZONE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING));
                // After this end the zone terms stop growing. Every later expression holds exactly
                // four MAX_NUM_ZONE terms and three MAX_NUM_ZONE_DOUBLING terms, which is 55 in
                // the running example, and only the other counts change from here down.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING));
            }
            // This begins a run of fourteen blocks in a row, each MAX_NUM_PARTIZIONI_EVENTI wide;
            // the run ends with IDX_MANCATO_INS_AREA. Inside the run, LBound is 55 + n × 8 in the
            // running example, where n is the number of MAX_NUM_PARTIZIONI_EVENTI terms in the
            // expression. Here n = 3, so the block spans 79 to 87.
            if (dettaglio == IDX_PARTIZIONE_NON_PRONTA_INS)
            {
                // The start has three MAX_NUM_PARTIZIONI_EVENTI terms: the three earlier blocks of
                // that width. Counting these terms is the quickest way to confirm where a block in
                // the run begins.
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING));
                // The end has four MAX_NUM_PARTIZIONI_EVENTI terms, one more than the start.
                // Running example: 55 + 32 = 87.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the second block of the run, with n = 4 at the start. Running example: 55 +
            // 32 = 87 to 95.
            if (dettaglio == IDX_RICHIESTA_INS_PARTIZIONE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI));
                // The end has five MAX_NUM_PARTIZIONI_EVENTI terms. The last line adds two of them
                // because one copies the start and the other is this block's width.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the third block of the run, with n = 5. Running example: 95 to 103. It has
            // the same width as IDX_RICHIESTA_INS_PARTIZIONE but a separate range, so the two
            // indices never share slots.
            if (dettaglio == IDX_RICHIESTA_INS_PARTIZIONE_STAY)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the fourth block of the run, with n = 6. Running example: 55 + 48 = 103 to
            // 111.
            if (dettaglio == IDX_INSERIMENTO_EFF_PART)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
                // The end has seven MAX_NUM_PARTIZIONI_EVENTI terms: three on the fourth line and
                // one on the fifth, plus the three before the zone terms.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the fifth block of the run, with n = 7. Running example: 55 + 56 = 111 to
            // 119. It is the same width as IDX_INSERIMENTO_EFF_PART, directly after it.
            if (dettaglio == IDX_INSERIMENTO_EFF_PART_STAY)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the sixth block of the run, with n = 8. Running example: 119 to 127.
            if (dettaglio == IDX_DISARM_AREA)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the seventh block of the run, with n = 9. Running example: 55 + 72 = 127 to
            // 135.
            if (dettaglio == IDX_RESET_PARTIZIONE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
                // The end has ten MAX_NUM_PARTIZIONI_EVENTI terms: three at the start of the
                // expression and seven after the zone terms. A count that comes out different from
                // the next branch's start would leave a gap or an overlap.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the eighth block of the run, with n = 10. Running example: 135 to 143.
            if (dettaglio == IDX_TEMPO_DI_USCITA_PARTIZIONE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the ninth block of the run, with n = 11. Running example: 55 + 88 = 143 to
            // 151.
            if (dettaglio == IDX_TEMPO_DI_INGRESSO_PARTIZIONE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the tenth block of the run, with n = 12. Running example: 151 to 159.
            if (dettaglio == IDX_TEMPO_DI_PREAVVISO_PARTIZIONE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the eleventh block of the run, with n = 13. Running example: 55 + 104 = 159
            // to 167.
            if (dettaglio == IDX_RICHIESTA_STRAORDINARIO_PARTIZIONE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the twelfth block of the run, with n = 14. Running example: 167 to 175.
            if (dettaglio == IDX_CAMPANELLO_PARTIZIONE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
                // The end has fifteen MAX_NUM_PARTIZIONI_EVENTI terms spread over six lines. The
                // lone term on the last line is this block's width.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the thirteenth block of the run, with n = 15. Running example: 55 + 120 =
            // 175 to 183.
            if (dettaglio == IDX_FORZINS_PARTIZIONE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the fourteenth and last block of the run, with n = 16. Running example: 55 +
            // 128 = 183 to 191.
            if (dettaglio == IDX_MANCATO_INS_AREA)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI));
                // The end has seventeen MAX_NUM_PARTIZIONI_EVENTI terms. This total of 17 stays
                // the same in every later expression until IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE
                // adds more.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This is the first block sized by MAX_NUM_CODICI_EVENTI and not by a zone count or
            // MAX_NUM_PARTIZIONI_EVENTI. Running example, with MAX_NUM_CODICI_EVENTI = 20: the
            // start is 55 + 17 × 8 = 191 and the end is 211. To add a family at this point, append
            // its count to this UBound and to every LBound and UBound below.
            if (dettaglio == IDX_RICONOSCIMENTO_CODICE_UTENTE)
            {
                // The start is the same expression as the IDX_MANCATO_INS_AREA end: four
                // MAX_NUM_ZONE terms, three MAX_NUM_ZONE_DOUBLING terms and seventeen
                // MAX_NUM_PARTIZIONI_EVENTI terms.
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
                // The end appends MAX_NUM_CODICI_EVENTI. Every later expression keeps this term.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI));
            }
            // This block is MAX_NUM_CHIAVI_EVENTI wide and starts after the MAX_NUM_CODICI_EVENTI
            // block. Running example, with MAX_NUM_CHIAVI_EVENTI = 16: 211 to 227.
            if (dettaglio == IDX_RICONOSCIMENTO_CHIAVE_VALIDA)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI));
                // The end appends MAX_NUM_CHIAVI_EVENTI to the start expression. This is the same
                // copy-then-append rule as above, here applied to a different count.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI));
            }
            // This block is MAX_NUM_TASTIERE_EVENTI wide. Running example, with
            // MAX_NUM_TASTIERE_EVENTI = 6: 227 to 233.
            if (dettaglio == IDX_RICONOSCIMENTO_CODICE_SU_TASTIERA)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI));
            }
            // This block is MAX_NUM_PROXI_EVENTI wide. Running example, with MAX_NUM_PROXI_EVENTI
            // = 4: 233 to 237. After it, the expressions return to adding
            // MAX_NUM_PARTIZIONI_EVENTI terms.
            if (dettaglio == IDX_RICONOSCIMENTO_CHIAVE_SU_LETTORE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI));
            }
            // This block is one MAX_NUM_PARTIZIONI_EVENTI wide and comes after the four blocks
            // sized by MAX_NUM_CODICI_EVENTI, MAX_NUM_CHIAVI_EVENTI, MAX_NUM_TASTIERE_EVENTI and
            // MAX_NUM_PROXI_EVENTI. Running example: 237 to 245.
            if (dettaglio == IDX_RICONOSCIMENTO_CODICE_SU_PARTIZIONE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI));
                // The end puts the eighteenth MAX_NUM_PARTIZIONI_EVENTI term after
                // MAX_NUM_PROXI_EVENTI. Its position in the sum does not change the value, but
                // keeping the order makes it easier to check against the next branch's start.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This block's end adds two MAX_NUM_PARTIZIONI_EVENTI terms, not one, so it is twice
            // the width of its neighbour. Running example: 245 to 261, which is 16 slots.
            if (dettaglio == IDX_RICONOSCIMENTO_CHIAVE_SU_PARTIZIONE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI));
                // Both trailing MAX_NUM_PARTIZIONI_EVENTI terms belong to this block, and
                // IDX_TELEFONATA_FALLITA starts after both.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
            }
            // This block is MAX_NUM_TELEFONO_EVENTI wide. Running example, with
            // MAX_NUM_TELEFONO_EVENTI = 3: 261 to 264.
            if (dettaglio == IDX_TELEFONATA_FALLITA)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_TELEFONO_EVENTI));
            }
            // This block is MAX_NUM_TIMERS_EVENTI wide. Running example, with
            // MAX_NUM_TIMERS_EVENTI = 5: 264 to 269.
            if (dettaglio == IDX_TIMER)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_TELEFONO_EVENTI));
                // The end appends MAX_NUM_TIMERS_EVENTI on its own line. The four branches after
                // this one each extend the expression by exactly one more term.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_TELEFONO_EVENTI +
                                          MAX_NUM_TIMERS_EVENTI));
            }
            // This block is MAX_NUM_TERMOSTATO_EVENTI wide. Running example, with
            // MAX_NUM_TERMOSTATO_EVENTI = 2: 269 to 271.
            if (dettaglio == IDX_TERMOSTATO_TASTIERA)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_TELEFONO_EVENTI +
                                          MAX_NUM_TIMERS_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_TELEFONO_EVENTI +
                                          MAX_NUM_TIMERS_EVENTI + MAX_NUM_TERMOSTATO_EVENTI));
            }
            // This block is MAX_NUM_MODI_INS_EVENTI wide. Running example, with
            // MAX_NUM_MODI_INS_EVENTI = 4: 271 to 275.
            if (dettaglio == IDX_SCENARIO)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_TELEFONO_EVENTI +
                                          MAX_NUM_TIMERS_EVENTI + MAX_NUM_TERMOSTATO_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_TELEFONO_EVENTI +
                                          MAX_NUM_TIMERS_EVENTI + MAX_NUM_TERMOSTATO_EVENTI + MAX_NUM_MODI_INS_EVENTI));
            }
            // This block is MAX_NUM_PROGRAMMABILE_EVENTI wide. Running example, with
            // MAX_NUM_PROGRAMMABILE_EVENTI = 6: 275 to 281. It is the last block whose width comes
            // from a named constant.
            if (dettaglio == IDX_PROGRAMMABILE)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_TELEFONO_EVENTI +
                                          MAX_NUM_TIMERS_EVENTI + MAX_NUM_TERMOSTATO_EVENTI + MAX_NUM_MODI_INS_EVENTI));
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_TELEFONO_EVENTI +
                                          MAX_NUM_TIMERS_EVENTI + MAX_NUM_TERMOSTATO_EVENTI + MAX_NUM_MODI_INS_EVENTI +
                                          MAX_NUM_PROGRAMMABILE_EVENTI));
            }
            // This block's width is the literal 3, not a named count. Running example: 281 to 284.
            // Changing this family's size means editing this +3 and the same +3 in the IDX_PANICO
            // and IDX_TEST_PERIODICI bounds below.
            if (dettaglio == IDX_SUPERTASTO)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_TELEFONO_EVENTI +
                                          MAX_NUM_TIMERS_EVENTI + MAX_NUM_TERMOSTATO_EVENTI + MAX_NUM_MODI_INS_EVENTI +
                                          MAX_NUM_PROGRAMMABILE_EVENTI));
                // The trailing 3 is this block's whole width, added directly to the sum of named
                // constants before narrowing.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_TELEFONO_EVENTI +
                                          MAX_NUM_TIMERS_EVENTI + MAX_NUM_TERMOSTATO_EVENTI + MAX_NUM_MODI_INS_EVENTI +
                                          MAX_NUM_PROGRAMMABILE_EVENTI + 3));
            }
            // This block's width is the literal 15. It starts after the 3 of IDX_SUPERTASTO.
            // Running example: 284 to 299.
            if (dettaglio == IDX_PANICO)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_TELEFONO_EVENTI +
                                          MAX_NUM_TIMERS_EVENTI + MAX_NUM_TERMOSTATO_EVENTI + MAX_NUM_MODI_INS_EVENTI +
                                          MAX_NUM_PROGRAMMABILE_EVENTI + 3));
                // The end carries both literals, 3 and 15, so both must be updated if either
                // earlier width changes.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_TELEFONO_EVENTI +
                                          MAX_NUM_TIMERS_EVENTI + MAX_NUM_TERMOSTATO_EVENTI + MAX_NUM_MODI_INS_EVENTI +
                                          MAX_NUM_PROGRAMMABILE_EVENTI + 3 + 15));
            }
            // This is the last block, with a width given by the literal 4. Running example: 299 to
            // 303. Its UBound is the end of the whole layout, and it is the largest sum computed
            // here, so this is where an OverflowException from Convert.ToInt16 would first appear
            // if the counts grew.
            if (dettaglio == IDX_TEST_PERIODICI)
            {
                LBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_TELEFONO_EVENTI +
                                          MAX_NUM_TIMERS_EVENTI + MAX_NUM_TERMOSTATO_EVENTI + MAX_NUM_MODI_INS_EVENTI +
                                          MAX_NUM_PROGRAMMABILE_EVENTI + 3 + 15));
                // The end adds the three literals 3 + 15 + 4 after MAX_NUM_PROGRAMMABILE_EVENTI.
                // In the running example, 281 + 22 = 303.
                UBound = Convert.ToInt16((MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_ZONE +
                                          MAX_NUM_ZONE_DOUBLING + MAX_NUM_ZONE + MAX_NUM_ZONE_DOUBLING +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_CODICI_EVENTI +
                                          MAX_NUM_CHIAVI_EVENTI + MAX_NUM_TASTIERE_EVENTI + MAX_NUM_PROXI_EVENTI +
                                          MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_PARTIZIONI_EVENTI + MAX_NUM_TELEFONO_EVENTI +
                                          MAX_NUM_TIMERS_EVENTI + MAX_NUM_TERMOSTATO_EVENTI + MAX_NUM_MODI_INS_EVENTI +
                                          MAX_NUM_PROGRAMMABILE_EVENTI + 3 + 15 + 4));
            }
        }
    }
}
