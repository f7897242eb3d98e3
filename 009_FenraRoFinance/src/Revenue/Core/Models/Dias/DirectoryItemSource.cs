namespace FenraRo.Finance.Revenue.Core.Models.Dias
{
    /// <summary>
    /// The numbering starts at 1, so an uninitialised value of 0 is neither source.
    /// </summary>
    public enum DirectoryItemSource
    {
        /// <summary>
        /// Το αρχείο των κινήσεων θα αναζητηθεί στο FTP server που έχει δηλωθεί στις παραμέτρους του συστήματος με βάση το 'όνομά' του αρχείου.
        /// </summary>
        Ftp = 1,
        /// <summary>
        /// Το αρχείο των κινήσεων θα:
        /// <list type="bullet">
        /// <item><term>1.Θα αναζητηθεί στο local δίσκο που έχει οριστεί/δεσμευτεί στις παραμέτρους  του συστήματος από το φάκελο   με βάση το 'τύπο' του<br/></term></item>
        /// <item><term>και 2.Θα αντιγραφεί σε προκαθορισμένο φάκελο της Ε.Δ.Η.Δ για τεκμηρίωση της εισαγωγής.</term></item>
        /// </list>        
        /// </summary>
        LocalFile = 2

    }
}
