/*
 * An Enumeration entry that also names an optional parent entity and has an AutoCreateToDB flag,
 * which defaults to true when the argument is left out.
 */
namespace FenraRo.AnthropinoDynamiko.Abstractions
{
    public class DmsDomainType : Enumeration
    {
        public string ParentEntity { get; set; }
        public bool AutoCreateToDB { get; set; }
        public DmsDomainType(int id, string name, string description, string parentEntity = null, bool autoCreateToDB = true) : base(id, name, description) {
            this.ParentEntity = parentEntity;
            this.AutoCreateToDB = autoCreateToDB;
        }
    }
}
