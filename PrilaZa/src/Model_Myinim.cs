using System;
using Xamarin.Forms;

namespace PrilaZa
{
    /*************************************************************/
    /********************** CLASSI TEST **************************/
    /*************************************************************/


    public class Trip
    {
        public DateTime Creation { get; set; }
        public int SecondiAttesa { get; set; }
    }

    /// <summary>
    /// Each tick publishes SecondsToWait as RemainTime and then decrements it. With SecondsToWait =
    /// 3 and interval 1 s, RemainTime shows 3, 2, 1 and Completed fires on the third tick. Ticked
    /// never fires on the final tick.
    /// </summary>
    public class Countdown : BindableObject
    {
        //Giorno di fine timer
        public DateTime EndDate { get; set; }

        //Totale secondi da attendere per la fine timer
        public int SecondsToWait { get; set; }
        //Campo personalizzato
        private TimeSpan _remainTime;


        // Controllo di fine timer, azione personalizzata
        public event Action Completed;

        
        // Aggiornamento del contatore, azione personalizzata
        public event Action Ticked;

        //Aggiornamento del contatore, azione personalizzata
        public TimeSpan RemainTime
        {
            get => _remainTime;
            private set
            {
                _remainTime = value;
                OnPropertyChanged(nameof(RemainTime));
            }
        }
        
        //Avvio del contatore
        public void Start(int seconds = 1)
        {


            // The callback runs every "seconds" seconds and keeps running only while it returns
            // true. Calling Start twice runs two timers that decrement the same counter.
            Device.StartTimer(TimeSpan.FromSeconds(seconds), () =>
            {

                // RemainTime is set before the decrement, so the value shown is the count at the
                // start of this tick.
                RemainTime = new TimeSpan(0, 0, SecondsToWait);

                SecondsToWait--;

                // A SecondsToWait of zero or less still gets one tick and completes at once.
                if (SecondsToWait <= 0)
                {
                    Completed?.Invoke();
                    return false;
                }

                Ticked?.Invoke();
                return true;
            });
        }
    }
}
