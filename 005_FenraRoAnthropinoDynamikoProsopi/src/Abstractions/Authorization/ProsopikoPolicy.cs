namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Authorization
{
    /// <summary>
    /// Values are implicit from 0, so inserting a member in the middle renumbers the ones after it.
    /// </summary>
    public enum ProsopikoPolicy
    {
        /// <summary>
        /// To policy που επιτρέπει πλήρη πρόσβαση στους δεδομένα του Υπαλλήλου Προσωπικού
        /// </summary>
        ReadWriteAllEmployee,

        /// <summary>
        /// To policy που επιτρέπει πλήρη πρόσβαση στους δεδομένα του Προσωπικού
        /// Σε Προϊστάμενο Δομών
        /// </summary>
        ReadWriteProsopikoProistamenos,

        /// <summary>
        /// To policy που επιτρέπει πλήρη πρόσβαση στους δεδομένα του Προσωπικού
        /// Σε υπαλλήλους Γραφείου Προσωπικού.
        /// </summary>
        ReadWriteGrafeioProsopikou,

        CustomVardiologioPermissionsPolicy,

        CustomOrometrisiPermissionsPolicy,
    }
}
