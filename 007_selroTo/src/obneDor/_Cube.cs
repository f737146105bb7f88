namespace obneDor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /**
     * Interface implementado por la clase Cube que permite el acceso al
     * cubo.
     */
    [ComImportAttribute()]
    [GuidAttribute("EEB29778-BFED-38C7-ABAE-125BBA6CABC9")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _Cube : _Meta {

        /**
         * Identificador único del cubo que se está accediendo.
         */
        [DispId(255)]
        string Id {
            // The DispId on the accessor has to match the DispId on the property; late-bound
            // callers reach the getter only through that number.
            [DispId(255)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /**
         * Nombre del cubo accedido.
         */
        [DispId(256)]
        string Name {
            // The value comes back as a BSTR. The interop layer turns it into a managed string and
            // frees the native copy.
            [DispId(256)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispIds 255 to 259 and 1156 to 1157 repeat the _Meta layout, so every metaobject answers
        /// the same dispatch numbers whatever its interface.
        /// </summary>
        [DispId(258)]
        obneDor.MetaType MetaType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(258)]
            get;
        }

        /// <summary>
        /// A COM DATE crosses as a DateTime with no time zone information. Callers must not assume
        /// it is UTC.
        /// </summary>
        [DispId(259)]
        System.DateTime LastUpdated {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(259)]
            get;
        }

        /// <summary>
        /// This reports pending edits made through the setters that have not yet been committed
        /// with ApplyChanges.
        /// </summary>
        [DispId(1156)]
        bool IsModified {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispId(1156)]
            get;
        }

        /// <summary>
        /// This commits the pending edits on this object. Until it is called, IsModified stays true
        /// after a setter changes something.
        /// </summary>
        [DispId(1157)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ApplyChanges();

        /**
         * Descripción asociada al cubo. Todos los metaobjetos pueden llevar una
         * pequeña descripción, en formato texto, que describa su contenido y
         * características. Esta descripción se conserva siempre que realicemos
         * operaciones estándar sobre los cubos de múltiples dimensiones y tiene un
         * valor meramente informativo (no se usa en giICube más que para mostrarlo
         * en las interfaces; el resto de módulos (giIModel, giIPresentation...) no
         * disponen de funciones de edición por lo que no pueden potencialmente tener
         * descripciones asociadas).
         * 
         * Cada cubo dispone de su propia descripción, independiente de los objetos
         * que tiene en su interior (dimensiones, medidas...).
         */
        [DispId(2255)]
        string Description {
            // The getter and the setter share DispId 2255. COM tells them apart by the
            // property-get or property-put invocation kind, not by number.
            [DispId(2255)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            // [In] marshals the string only toward the engine, so any change the engine makes to
            // it is never copied back to the caller.
            [DispId(2255)]
            [param: System.Runtime.InteropServices.In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        /**
         * Referencia a la base de datos de trabajo del cubo. Este elemento se
         * establece en el momento de la creación del cubo y no varía. No existen
         * operaciones para modificar este campo. Si se quieren trabajar con varias
         * bases de datos es necesario crear un cubo distinto (posiblemente
         * clonando las características de uno ya existente) asociado a la nueva base
         * de datos deseada.
         * Valga un ejemplo para aclarar esto: si en PERSA tenemos dos instancias de
         * una misma base de datos (una en Oracle y otra en SQL Server) y queremos
         * trabajar en ambas con nuestro cubo, en realidad debemos tener dos cubos
         * completamente diferentes: los cubos pueden compartir aquellos elementos
         * que tienen referencias entre ellos, pero cada cubo debe referenciar a su
         * base de datos correspondiente; la única excepción son las dimensiones que
         * sí pueden compartirse entre dos cubos.
         * Las dimensiones constituyen entidades independientes dentro de PERSA y por
         * tanto no se definen con valores concretos para una base de datos específica
         * sino que son genéricas y pueden ser usadas con cualquier cubo.
         */
        [DispId(2256)]
        _Database Database {
            // The interface is returned as a COM reference whose lifetime the runtime callable
            // wrapper manages. Callers should not cache it past the life of the cube.
            [DispId(2256)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /**
         * Colección de dimensiones del cubor. Las dimensiones son elementos
         * independientes dentro de PERSA, es decir son entidades propias que
         * pueden usarse dentro de cualquier cubo. El que unas dimensiones deban
         * asociarse a un cubo determinado permite saber al motor OLAP qué
         * dimensiones son necesarias para formar una determinada celda del mismo.
         */
        [DispId(2257)]
        _CubeDimensions Dimensions {
            // These are only the dimensions bound to this cube. Coordinates made by
            // CreateCoordinate and CreateCoordinates take their axes from this list.
            [DispId(2257)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /**
         * Tipo de cubo. Este campo se establece en el momento de la creación
         * del cubo y no es posible modificarlo posteriormente.
         */
        [DispId(2258)]
        obneDor.CubeType Type {
            // There is no setter, which matches the rule that the type is fixed when the cube is
            // created.
            [DispId(2258)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /**
         * Fórmula del cubo.
         */
        [DispId(2259)]
        string Formula {
            // The formula goes across as a plain BSTR. This interface applies no parsing or
            // validation to it before it reaches the engine.
            [DispId(2259)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(2259)]
            [param: System.Runtime.InteropServices.In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        /**
         * Cadena de tipo texto longitud 512 que contiene el identificador de las
         * dimensiones de las que depende el cubo. Es un campo obsoleto, no debe
         * usarse.
         */
        [DispId(2260)]
        string Dependencies {
            // The documented size is 512 characters, but the marshaling sets no length limit. Any
            // size check happens inside the engine.
            [DispId(2260)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(2260)]
            [param: System.Runtime.InteropServices.In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        /**
         * Indica si utilizar el campo Dependencies. Es un campo obsoleto, no debe
         * usarse.
         */
        [DispId(2261)]
        bool UseDependencies {
            // This switch is paired with Dependencies and has the same status.
            [DispId(2261)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispId(2261)]
            [param: System.Runtime.InteropServices.In]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        /**
         * Indica si el pivotaje de los datos se realiza a través de un origen de
         * datos relacional.
         */
        [DispId(2262)]
        bool FromRelationalSource {
            // This is read-only. It tells callers whether SynchronizeFromRelationalSource applies
            // to this cube.
            [DispId(2262)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /**
         * Pivota los datos del cubo almacenados como un origen de datos relacional
         * en el formato OLAP nativo para su visualización e interrogación por parte
         * del cliente OLAP.
         * 
         * En primer lugar se chequea el nivel de acceso al cubo del usuario actual
         * (es necesario para este método que el usuario actual disponga de acceso de
         * escritura).
         * 
         * Posteriormente se actualizan los esquemas físicos de las dimensiones que
         * componen el cubo.
         * 
         * El siguiente paso es crear las tablas necesarias para transformar el
         * origen de datos de relacional a estructura OLAP nativa asociada al cubo.
         * 
         * Una vez creadas las tablas físicas se generan los metaobjetos PERSA
         * necesarios para que la fusión OLAP utilice estas nuevas tablas como la
         * original utilizada inicialmente por el cliente OLAP para hacer sus
         * consultas. Es posteriormente a esto que el cliente OLAP verá realmente los
         * datos con la estructura OLAP nativa.
         * 
         * Para completar el proceso se llama a 'TPDATOP' para que realice los
         * calculos necesarios utilizando las nuevas tablas anteriormente obtenidas.
         */
        [DispId(2263)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SynchronizeFromRelationalSource();

        /**
         * Indica si se ha denegado el acceso a este cubo al usuario actual. El que no
         * podamos acceder a un determinado cubo significa que no podremos navegar por
         * su estructura ni realizar consultas en él acerca de los datos que contiene.
         * No modifica el valor de la propiedad sino que la obtiene a partir del valor
         * en las reglas de seguridad que tengamos en ese momento.
         */
        [DispId(2264)]
        bool AccessDenied {
            // The setter exists, but the documented behaviour derives the value from the current
            // security rules rather than storing what is assigned.
            [DispId(2264)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            // Writing a value here does not change SecurityRules. The getter still reflects the
            // rules in force.
            [DispId(2264)]
            [param: System.Runtime.InteropServices.In]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            set;
        }

        /**
         * Reglas de seguridad aplicadas a los datos del cubo. Forma parte del
         * subsistema deseguridad de PERSA. Sólo tienen valor práctico cuando se está
         * trabajando en una instalación de PERSA multiusuario. Permiten especificar
         * las restricciones de acceso a los datos para cada grupo de usuarios
         * especificado.
         */
        [DispId(2265)]
        _FactSecurities SecurityRules {
            // This collection is per-group fact security. Its rules feed the most-restrictive
            // result computed by GetAccessToPoint.
            [DispId(2265)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /**
         * Obtiene el nivel de acceso a los datos que tiene el usuario indicado.
         * 
         * Si no se especifica una entidad de seguridad (null en Visual Basic) se
         * utiliza la entidad de seguridad del usuario actual como grupo por
         * defecto. Este método devuelve el resultado más restrictivo entre todos
         * los niveles de acceso que ese usuario tiene en los grupos a los que
         * pertenece para ese punto.
         * 
         * Nota: No tiene en cuenta los accesos en modo escritura de anotaciones
         * en la celda. Es decir, si un punto no es escribible nunca podemos
         * escribir en él, pero sí podría ser posible añadir anotaciones
         * asociadas a dicho punto aunque no se pudieran modificar sus datos.
         */
        [DispId(2266)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        obneDor.FactAccess GetAccessToPoint([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor.Coordinate factPoint, [System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor.SecurityPrincipal Principal);

        /**
         * Crea un objeto Coordinate asociado a las dimensiones del cubo.
         * 
         * Devuelve:
         *     Coordinate: Objeto coordenada listo para usarse en las funciones de
         *     acceso a los datos de los cubos.
         * 
         * Ejemplo:
         *     ' Crea un objeto coordenada asociado al cubo indicado
         *     Dim coord
         *     Set coord = Cube.CreateCoordinate()
         */
        [DispId(2267)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        obneDor.Coordinate CreateCoordinate();

        /**
         * Crea un objeto Coordinates asociado a las dimensiones del cubo.
         * 
         * Devuelve:
         *     Coordinates: Objeto coordenadas listo para usarse en las funciones de
         *     acceso a los datos de los cubos.
         * 
         * Ejemplo:
         *     ' Crea un objeto coordenadas asociado al cubo indicado
         *     Dim coord
         *     Set coord = Cube.CreateCoordinates()     
         */
        [DispId(2268)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        obneDor.Coordinates CreateCoordinates();

        /**
         * Crea un objeto StringArray para indicar los campos de una llamada a
         * DrillThrough.
         * 
         * Devuelve:
         *     StringArray: Array de resultado.
         */
        [DispId(2269)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        obneDor.StringArray CreateDrillThroughFields();

        /**
         * Obtiene una serie de valores de la celda indicada.
         * 
         * Parámetros:
         *     FactPoints (Coordinates): Objeto del tipo coordenadas que contiene los
         *     datos necesarios para identificar la celda a la que deseamos
         *     acceder.
         *     
         * Devuelve:
         *     FactDataArray: Serie de valores leída de la celda indicada o null si
         *     la función ha fracasado.
         * 
         * Ejemplo:
         *     ' Obtiene una serie de valores asociados a la celda indicada
         *     Dim cube As New Cube
         *     Dim crds As Coordinates
         *     Dim values As FactDataArray
         *     Set crds = cube.CreateCoordinates()
         *     Set values = cube.BulkReadData(crds)
         *     ' ...
         */
        [DispId(2270)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        obneDor.FactDataArray BulkReadData([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor.Coordinates FactPoints);

        /**
         * Obtiene el valor de la celda indicada.
         * 
         * Parámetros:
         *     FactPoint (Coordinate): Objeto del tipo coordenadas que contiene los
         *     datos necesarios para identificar la celda a la que deseamos acceder.
         * 
         * Devuelve:
         *     FactValue: Valor de la celda o null si la función ha fracasado.
         * 
         * Ejemplo:
         *     ' Obtiene el valor de la celda indicada
         *     Dim cube As New Cube
         *     Dim crd As Coordinate
         *     Dim value As FactValue
         *     Set crd = cube.CreateCoordinate()
         *     Set value = cube.Read(crd)
         *     ' ...
         */
        [DispId(2271)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        obneDor._FactValue Read([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor.Coordinate factPoint);

        /**
         * Modifica los valores en las celdas del cubo.
         * 
         * Parámetros:
         *     FactPoint (Coordinate): Objeto del tipo coordenadas que contiene los
         *     datos necesarios para identificar las celdas del cubo a modificar
         *     Value (FactValue): Nuevo valor para la celda.
         * 
         * Ejemplo:
         *     ' Modifica los valores del cubo indicado
         *     Dim cube As New Cube
         *     Dim crd As Coordinate
         *     Dim value As FactValue
         *     ' ...
         *     cube.Write(crd, value)
         */
        [DispId(2272)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Write([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor.Coordinate factPoint, [System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor._FactValue Value);

        /**
         * Esta es la llamada más general del motor cubo: permite obtener
         * información de los datos subyacentes en el formato que sea.
         * 
         * Parámetros:
         *     FactPoint (Coordinate): Objeto del tipo coordenadas que contiene los
         *     datos necesarios para identificar la celda a la que deseamos acceder.
         *     flags (IDrillThroughFlags): Flags que indican cómo se realizará la
         *     operación y qué parte de la información solicitada se obtendrá.
         *     DrillThroughFields (StringArray): Array con la lista de miembros
         *     -cuando se solicite información en formato RecordSet- (igual que se
         *     pasa en la llamada a la tabla de hechos). Si es null se accede a
         *     campos por defecto.
         * 
         * Devuelve:
         *     DrillThroughResult: Resultado del acceso a la celda. Contiene los
         *     valores de la celda más otra serie de datos relacionados. Pueden
         *     obtenerse bien en forma RecordSet o con los valores de los miembros
         *     separados por comas en el caso del formato SEPARATED_BY_COMMA.
         */
        [DispId(2273)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        obneDor.DrillThroughResult DrillThrough([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor.Coordinate factPoint, [System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor._DrillThroughFlags flags, [System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor.StringArray drillThroughFields);

        /**
         * Obtiene la estructura adecuada para poder invocar a la función de
         * importación masiva de datos de cubos.
         * 
         * Parámetros:
         *     loadAllDims (Boolean): Si los miembros de la dimensión se cargan
         *     brutos (cierto) o es necesario pasarlos por la tabla de mapeo (falso).
         */
        [DispId(2274)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        obneDor._ImportFactDataInfo PrepareImportFactDataParam([System.Runtime.InteropServices.In] bool loadAllDims);

        /// <summary>
        /// This consumes the structure built by PrepareImportFactDataParam, so the loadAllDims
        /// choice made there determines whether members are mapped. The int result is passed back
        /// as returned.
        /// </summary>
        [DispId(2275)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int ImportFactData([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor._ImportFactDataInfo importInfo);

        /**
         * Obtiene la estructura adecuada para poder invocar a la función de
         * exportación masiva de datos de cubos. No efectúa ninguna modificación
         * sino que obtiene la información acerca de las dimensiones que
         * componen el cubo.
         * 
         * Parámetros:
         *     loadAllDims (Boolean): Si los miembros de la dimensión se cargan
         *     brutos (cierto) o es necesario pasarlos por la tabla de mapeo (falso).
         * 
         * Devuelve:
         *     ExportFactDataInfo: Objeto ExportFactDataInfo utilizable para
         *     exportar los datos de un cubo.
         */
        [DispId(2276)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        obneDor._ExportFactDataInfo PrepareExportFactDataParam([System.Runtime.InteropServices.In] bool loadAllDims);

        /// <summary>
        /// This takes the object produced by PrepareExportFactDataParam, which is the only
        /// documented way to obtain one. The int result is passed back as returned.
        /// </summary>
        [DispId(2277)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int ExportFactData([System.Runtime.InteropServices.In] [MarshalAs(UnmanagedType.Interface)] obneDor._ExportFactDataInfo ExportInfo);

        /**
         * Derechos de acceso de los grupos de seguridad sobre este cubo.
         */
        [DispId(2278)]
        obneDor._CubeAccessRightGroups Groups {
            // This is distinct from SecurityRules: these entries hold a MetaAccess level per
            // security group for the whole cube.
            [DispId(2278)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }

        /**
         * Colección de slices asociados a este cubo.
         */
        [DispId(2279)]
        obneDor._Slices Slices {
            // This is a read-only reference to the collection. Slices are added and removed
            // through the collection itself.
            [DispId(2279)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
