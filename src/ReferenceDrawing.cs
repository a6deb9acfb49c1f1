using System.Collections.Generic;
using Newtonsoft.Json;
namespace ControlEtabs {
// One story's match to a plan of the reference drawing; lowercase members are the manifest's wire format.
internal sealed class ReferenceDrawing {
 public string story;
 public double elevation_m, dx, dy, rotation, tolerance;
 public bool confirmed;
 public Dictionary<string,string> layers=new Dictionary<string,string>{["outline"]="OUTLINE",["level"]="LEVEL",["column"]="COLUMN",["wall"]="WALL",["opening"]="OPENING"};
 public string sha256, source;
 [JsonIgnore] public string LocalPath, ModelHash;
 public ReferenceDrawing Copy(){var copy=(ReferenceDrawing)MemberwiseClone();copy.layers=new Dictionary<string,string>(layers);return copy;}
}}
