/*
 * Models a selectable configuration group identified only by its Id, so equality, hashing and the
 * validity check ignore the name; the id "-1" marks the "not assigned" choice.
 */
using Ac.Mui;
using DalleTor.Common.Model;

namespace DalleTor.Revit.FramingExtensions4D.Forms.SmartDetails.Model.Configurations {
  public class ConfigurationGroupItem : DisplayModel {
    public ConfigurationGroupItem() { }
    public ConfigurationGroupItem(string id, string name) : base(id, name) { }

    public bool IsEqualTo(ConfigurationGroupItem other) =>
      Id == other.Id;

    /// <summary>
    /// Builds a new item on each call, so callers must compare it by Id rather than by reference.
    /// </summary>
    public static ConfigurationGroupItem GetNotAssignedItem() =>
      new ConfigurationGroupItem("-1", Localization.GetString("labelNotAssigned"));

    /// <summary>
    /// A group is real only when its id differs from the "not assigned" item's.
    /// </summary>
    public bool IsValidConfigurationGroup() => !IsEqualTo(GetNotAssignedItem());

    public override bool Equals(object obj) {
      var other = obj as ConfigurationGroupItem;

      if(other is null)
        return false;

      return Id == other.Id;
    }

    public override int GetHashCode() => Id.GetHashCode();
  }
}
