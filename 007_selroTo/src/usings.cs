using System.Collections; // for enumerations
using System.Collections.Generic; // for enumerations
