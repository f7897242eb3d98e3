/*
 * Holds one date with an optional minute count. By default it is a whole day with no minutes and
 * Nikterino off. Both the hour and the minute view read 0 while Lepta is null.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class SelectedDayDto
{
	public SelectedDayDto(DateTime imerominia, int? lepta = null, bool olokliriMera = true, bool nikterino = false)
    {
        Imerominia = imerominia;
        Lepta = lepta;
        OlokliriImera = olokliriMera;
        Nikterino = nikterino;

    }
	public DateTime Imerominia { get; set; }
	public bool OlokliriImera { get; set; }
    public bool Nikterino { get; set; }
    public int? Lepta { get; set; }

	public int OresView { 
        get 
        {
            if (Lepta.HasValue)
            {
                return Lepta.Value / 60;

            }
            return 0;
        } 
        // On a null Lepta, setting one view treats the other part as 0, so OresView = 2 gives 120.
        // With Lepta at 135, setting LeptaView = 5 gives 2*60 + 5 = 125.
        set 
        {
            Lepta = (value * 60) + LeptaView;
        } 
    }

	public int LeptaView
    {
        get
        {
            if (Lepta.HasValue) { 
                return Lepta.Value % 60; 
            }
            return 0;
        }
        set
        {
            Lepta = (OresView * 60) + value;
        }
    }
}
