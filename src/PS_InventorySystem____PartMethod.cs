/*
 * Keeps every inventory in memory and persists each one as an encrypted file under the persistent
 * data path. In AllCreated it fetches the item manager, basic-data and encryption part methods,
 * seeds the hall ID counter and loads all saved files. If nothing loads, it creates the
 * inventories of templates flagged for initialisation and saves them. Items go in by stacking onto
 * a hall of the same type with enough room, else into the first empty hall that accepts the item's
 * kind. A new character's inventory is built from the template named after its character type and
 * saved at once.
 */
using UnityEngine;
using System.Collections.Generic;    //Dictionary<TKey, TValue>.
using System.Collections.ObjectModel;    //ReadOnlyCollection<T>.

using System.IO;

[PS_Maker_of_PartMethod( "Item" )]
public class PS_InventorySystem____PartMethod : PS_PartMethod, PS_CharacterFileData____Interface {

    private const string File_Suffix = "inven";
    private const string Hall_ID_Key = "Hall_ID_Key";

    private PS_ItemManager___PartMethod im_PM;
    private PS_ItemBasicData____PartMethod ibd_PM;
    private PS_Encrypt____PartMethod encrypt_PM;

    [SerializeField]
    private PS_InventorySystem____Templete[] Templetes = new PS_InventorySystem____Templete[0];
    /// <summary>
    /// Built lazily on first use from Templetes and never rebuilt, so later changes to the array
    /// are not seen. Duplicate template names make Dictionary.Add throw.
    /// </summary>
    private Dictionary<string, PS_InventorySystem____Templete> _TempleteDic;
    private Dictionary<string, PS_InventorySystem____Templete> TempleteDic{
        get{
            if ( _TempleteDic == null ) {
                Dictionary<string, PS_InventorySystem____Templete> temp = new Dictionary<string, PS_InventorySystem____Templete>();
                foreach ( PS_InventorySystem____Templete it in Templetes ) {
                    temp.Add( it.TempleteNmae, it );
                }
                _TempleteDic = temp;
            }
            return _TempleteDic;
        }
    }

    /// <summary>
    /// The single in-memory store that saves, lookups and global item placement all work on.
    /// </summary>
    public List< PS_InventorySystem____Inventory > IveList = new List< PS_InventorySystem____Inventory >();

    /// <summary>
    /// Each read advances the counter kept in PlayerPrefs. For example, stored 4 returns 5 and
    /// leaves 5 stored, so IDs carry across sessions.
    /// </summary>
    private int newID{
        get{
            int newid = PlayerPrefs.GetInt( Hall_ID_Key );
            PlayerPrefs.SetInt( Hall_ID_Key, ++newid );
            return newid;
        }
    }

// Built-in method.
// ----------------------------------------------------------------------------
    private void Init_NewID () {
        // Seeds 0 only when the key is absent, so the first hall created gets ID 1.
        if ( PlayerPrefs.HasKey( Hall_ID_Key ) ) { return; }
        PlayerPrefs.SetInt( Hall_ID_Key, 0 );
    }

    private void Awake () {
    }

    private void Init_Create () {
    //Init_Create.

        foreach ( PS_InventorySystem____Templete temp in Templetes ) {
            // Only templates flagged is_Init produce an inventory here; each is named after its
            // template.
            if ( ! temp.is_Init ) { continue; }     //init제외 template

            CreateInventory( temp.TempleteNmae );
        }
        // Writes every inventory in the list, not only those just created.
        Save_toFile();

    }

    public PS_InventorySystem____Inventory CreateInventory ( string _inv_TempleteName ) {
    //CreateInventory, notCharacterData.

        return CreateInventory( _inv_TempleteName, _inv_TempleteName );
    }

    public PS_InventorySystem____Inventory CreateInventory ( string _inv_TempleteName, string _InventoryName) {
    //CreateInventory, CharacterData.

        PS_InventorySystem____Templete templete_Cur = TempleteDic[ _inv_TempleteName ];

        PS_InventorySystem____Inventory create_inv = new PS_InventorySystem____Inventory();
        create_inv.inv_Name = _InventoryName;

        // Halls are built before the starting items are placed, so the items have slots to go
        // into.
        foreach ( PS_InventorySystem____Templete_HallSet hall in templete_Cur.HallSets ) {
            create_InvHall( hall, create_inv );
        }

        foreach ( PS_InventorySystem____BeginItem item in templete_Cur.BeginItems ) {
            if ( item.itemBasicData == null ) { continue; }
            if( item.Conut < 1 ) { continue; }

            // Placement searches only this new inventory. An item that fits nowhere is dropped,
            // since the result is ignored.
            into_Item( item.itemBasicData.TypeID, item.Conut, create_inv );
            continue;
        }
        // Added to the list but not saved here; callers save when needed.
        IveList.Add( create_inv );

        return create_inv;
    }

    private void create_InvHall ( PS_InventorySystem____Templete_HallSet _curHall, PS_InventorySystem____Inventory _new_Inv ) {
        //templete의 설정값을 보고, 창고생성.

        for ( int i = 0; i < _curHall.CreateCount; i ++ ) {
            PS_InventorySystem____InventoryHall new_hall = new PS_InventorySystem____InventoryHall();

            new_hall.HallName = _curHall.HallNamePrefix;
            if ( _curHall.CreateCount > 0 ) {
                // A four-digit index is appended. For example, prefix "Slot" at index 3 gives
                // "Slot_0003".
                new_hall.HallName = string.Format( "{0}_{1:D4}", new_hall.HallName, i );
            }
            // Each hall draws its own ID, so the stored counter advances once per hall.
            new_hall.ID = newID;    //new ID 생성.
            // The template's array is assigned by reference, so every hall from this set shares
            // the same array instance.
            new_hall.ContainTypes = _curHall.ContainTypes;

            _new_Inv.HallList.Add( new_hall );
        }
    }

    public void Save_toFile () {
    //Save inventory.

        foreach ( PS_InventorySystem____Inventory inven in IveList ) {
            // Each inventory is written to the file named after it, so two inventories with the
            // same name use the same path.
            save_Inventory( inven );
        }
    }

    private void save_Inventory ( PS_InventorySystem____Inventory _cur ) {
    //serialize, encrypt, save file.

        string fullFilePath = get_FullFilePath( _cur.inv_Name );
        string data_toFile = _cur.Serialize();

        // Encryption uses the part method fetched in AllCreated, so saving before AllCreated has
        // run fails.
        data_toFile = encrypt_PM.aes.enCrypt( data_toFile );

        PS.Simple_IO.Save_to_String( data_toFile, fullFilePath, true );
    }

    public void Load_fromFile() {

            DirectoryInfo dir = new DirectoryInfo( get_RootPath() );
            // Only files in the root folder with the "inven" extension are read.
            FileInfo[] infoArray = dir.GetFiles( string.Format( "*.{0}", File_Suffix ) );

            // With no files the current list is kept. Otherwise it is replaced by exactly what is
            // on disk.
            if ( infoArray.Length == 0 ) { return; }
            IveList = new List< PS_InventorySystem____Inventory >();

            foreach ( FileInfo fi in infoArray ) {
                Load_Inventory( fi );
            }
    }

    private void Load_Inventory ( FileInfo _fi ) {
    //가져오고, 해독하기?.

        string data_fromFile = PS.Simple_IO.Load_to_String( _fi.FullName );

        // Decrypted with the same encryption part method used for saving, then parsed by the
        // inventory's own Deserialize.
        data_fromFile = encrypt_PM.aes.deCrypt( data_fromFile );

        PS_InventorySystem____Inventory iven = new PS_InventorySystem____Inventory();
        iven.Deserialize( data_fromFile );

        IveList.Add( iven );
    }

    private string get_FullFilePath ( string _inventoryname ) {
        return string.Format( "{0}/{1}.{2}", get_RootPath(), _inventoryname, File_Suffix );
    }

    private string get_RootPath () {
        return Application.persistentDataPath;
    }

    /// <summary>
    /// Searches all inventories in list order. Returns false and changes nothing when no hall can
    /// take the whole count.
    /// </summary>
    public bool into_Item ( int _BasicTypeID, long _count ) {
    //some inventory에서 samething 찾아서 넣기. not, 빈 공간에 넣기.

        PS_ItemManager___Item input_Item = im_PM.create_Item( _BasicTypeID );
        input_Item.Count = _count;

        PS_InventorySystem____InventoryHall target_Hall = get_havedHolder( input_Item.BasicTypeID, input_Item.Count );
        if ( target_Hall != null ) {
            // Only the count is added; the item object created above is discarded on this path.
            target_Hall.Contained_Item.Count += input_Item.Count;
            return true;
        }

        target_Hall = get_blankHolder( input_Item.BasicTypeID, input_Item.Count );
        if ( target_Hall != null ) {
            // The new item object itself becomes the hall's stack.
            target_Hall.Contained_Item = input_Item;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same rules as the global version, but only halls of the given inventory are searched.
    /// </summary>
    public bool into_Item ( int _BasicTypeID, long _count, PS_InventorySystem____Inventory _iven ) {
    //some inventory에서 samething 찾아서 넣기. not, 빈 공간에 넣기.

        PS_ItemManager___Item input_Item = im_PM.create_Item( _BasicTypeID );
        input_Item.Count = _count;

        PS_InventorySystem____InventoryHall target_Hall = get_havedHolder_from_onceIven(
                input_Item.BasicTypeID, input_Item.Count, _iven );
        if ( target_Hall != null ) {
            target_Hall.Contained_Item.Count += input_Item.Count;
            return true;
        }

        target_Hall = get_blankHolder_from_onceIven(
                input_Item.BasicTypeID, input_Item.Count, _iven );
        if ( target_Hall != null ) {
            target_Hall.Contained_Item = input_Item;
            return true;
        }

        return false;
    }

    private PS_InventorySystem____InventoryHall get_blankHolder ( int _ItemTypeID, long _Count ) {
    //pm 전체 중 받을 수 있는 빈 창고 찾기.

        foreach ( PS_InventorySystem____Inventory iven in IveList ) {
            PS_InventorySystem____InventoryHall t = get_blankHolder_from_onceIven( _ItemTypeID, _Count, iven );
            if ( t != null ) {
                return t;
            }
        }
        return null;
    }

    private PS_InventorySystem____InventoryHall get_blankHolder_from_onceIven ( int _ItemTypeID, long _Count, PS_InventorySystem____Inventory _targetInv ) {

        PS_ItemBasicData____Data basicdata = ibd_PM.get_BasicData( _ItemTypeID );

        foreach ( PS_InventorySystem____InventoryHall hall in _targetInv.HallList ) {
        //Extra blankHall first. 

            if ( hall.Contained_Item != null && hall.Contained_Item.BasicTypeID > ( -1 ) ) { continue; }
            // Acceptance is decided by the item's kind from basic data, not by its type ID.
            if ( ! hall.isContainAble( basicdata.ItemType ) ){ continue; }

            return hall;
        }
        return null;
    }

    public PS_InventorySystem____InventoryHall get_havedHolder ( int _ItemTypeID, long _Count ) {
    //pm 전체 중 samething 보유한 창고 찾기.

        foreach ( PS_InventorySystem____Inventory iven in IveList ) {
            PS_InventorySystem____InventoryHall t = get_havedHolder_from_onceIven( _ItemTypeID, _Count, iven );
            if ( t != null ) {
                return t;
            }
        }
        return null;
    }

    public PS_InventorySystem____InventoryHall get_havedHolder_from_onceIven ( int _ItemTypeID, long _Count, PS_InventorySystem____Inventory _targetInv ) {

        PS_ItemBasicData____Data basicdata = ibd_PM.get_BasicData( _ItemTypeID );

        foreach ( PS_InventorySystem____InventoryHall hall in _targetInv.HallList ) {

            if ( hall.Contained_Item == null ) { continue; }
            if ( hall.Contained_Item.BasicTypeID < 0 ) { continue; }
            if ( hall.Contained_Item.BasicTypeID != _ItemTypeID ) { continue; }

            // The whole count must fit in one hall; it is never split. For example, with FullCount
            // 99, a held count of 95 and 5 to add, room is 4, so this hall is skipped.
            long room = basicdata.FullCount - hall.Contained_Item.Count;
            if ( room < _Count ) { continue; }  //Count만큼 들어가는 공간 남지 않으면 continue.

            return hall;
        }
        return null;
    }


    public PS_InventorySystem____Inventory get_Inventory ( string _ivenName ) {
        foreach ( PS_InventorySystem____Inventory iven in IveList ) {
            if ( iven.inv_Name == _ivenName ) {
                return iven;
            }
        }
        return null;
    }

    public PS_InventorySystem____Templete get_Templete ( string _templeteName ) {
        // Scans the array directly rather than the lazy dictionary, returning the first match or
        // null.
        foreach ( PS_InventorySystem____Templete temp in Templetes ) {
            if ( temp.TempleteNmae == _templeteName ) {
                return temp;
            }
        }
        return null;
    }

// Overrided method.
// ----------------------------------------------------------------------------
    public override void AllCreated () {
        // Peers are fetched from the global registry by type name; each is used later for item
        // creation, kind lookups and file encryption.
        im_PM = PicnicSystem.My.Loaded_Methods[ typeof( PS_ItemManager___PartMethod ).Name ] as PS_ItemManager___PartMethod;
        ibd_PM = PicnicSystem.My.Loaded_Methods[ typeof( PS_ItemBasicData____PartMethod ).Name ] as PS_ItemBasicData____PartMethod;
        encrypt_PM = PicnicSystem.My.Loaded_Methods[ typeof( PS_Encrypt____PartMethod ).Name ] as PS_Encrypt____PartMethod;

        // The counter must be seeded and files loaded before Init_Create, which draws hall IDs and
        // then saves.
        Init_NewID();
        Load_fromFile();

        // And check new inventory
        if ( IveList.Count == 0 ) { Init_Create(); return; }
    }

// Interface method.
// ----------------------------------------------------------------------------
    public void createdCharacterData ( PS_CharacterFileData____Data _cfData ) {
    //after create newCharacterData, create new Inventory. 

        PS_InventorySystem____Inventory create_inv = CreateInventory( _cfData.CharacterType.ToString(), _cfData.CharacterID );
        // Only this new inventory is written, not the whole list.
        save_Inventory( create_inv );
    }

}
