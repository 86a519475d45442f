/*
 * Builds the game scene's UI root and sets its watermark texture. On Start it instantiates one of
 * two root prefabs, chosen by whether a heads-up result record exists, and places it under this
 * object. On each enable it finds the Quad under the first child and sets its material texture.
 * The texture name is built from the next scene name and the current language, and the static
 * WaterMarkType selects which set of language suffixes is used.
 */
using UnityEngine;
using Framework;
using Framework.Unity;
using Assets.Scripts.Scenes.Common;
public class GameSceneAddNodeManager : MonoBehaviour {
 /// <summary>
 /// Static, so one value is shared by every instance and keeps its value across scene loads;
 /// TEXASWORLD selects the "3d_fan"/"en" suffixes in GetSceneWaterName.
 /// </summary>
 public static GameSceneTableWaterMarkType WaterMarkType= GameSceneTableWaterMarkType.TEXASWORLD;//默认德州世界牌桌。
 

	// Use this for initialization

    //进入场景
	void Start () {
       // 添加游戏界面根节点
        if (Singleton<GameInfoManager>.Instance.HeadsUpResultNtfRecord != null)
        {
            // A non-null heads-up result record selects the headsup_game_root prefab instead of
            // game_root.
            LoadHeadsupGameRoot();
        }
        else
        {
            LoadDefaultGameRoot();
        }
	}

    //加载Game根节点
    void LoadDefaultGameRoot()
    {
        var gameRootPrefab = Resources.Load("Prefab/PopWidget/Game/game_root");
        GameObject gameRoot = Instantiate(gameRootPrefab) as GameObject;        
        //名字不可变成 game_root(Clone)
        gameRoot.name = "game_root";
        //游戏界面根节点在游戏场景根节点下
        gameRoot.transform.parent = transform;
        // Setting the parent keeps the world transform, so local position, scale and rotation are
        // reset to sit the root at this node's origin.
        gameRoot.transform.localPosition = Vector3.zero;
        gameRoot.transform.localScale = Vector3.one;
        gameRoot.transform.localEulerAngles = Vector3.zero;
       
    }

    void LoadHeadsupGameRoot()
    {
        var gameRootPrefab = Resources.Load("Prefab/PopWidget/Game/headsup_game_root");
        GameObject gameRoot = Instantiate(gameRootPrefab) as GameObject;
        //名字不可变成 game_root(Clone)
        gameRoot.name = "headsup_game_root";
        //游戏界面根节点在游戏场景根节点下
        gameRoot.transform.parent = transform;
        gameRoot.transform.localPosition = Vector3.zero;
        gameRoot.transform.localScale = Vector3.one;
        gameRoot.transform.localEulerAngles = Vector3.zero;

    }

    //每次进入游戏场景自动调用
    void OnEnable()
    {
        //加载游戏背景图logo
        LoadGameSceneWaterMark();
    }

    

	// Update is called once per frame
	void Update () {
	    
	}

    //游戏场景水印
    void LoadGameSceneWaterMark()
    {
        // 取到Quad节点   
        Transform quad = transform.GetChild(0).Find("Quad");
        // If there is no Quad or no MeshRenderer, the current texture is left unchanged.
        if (quad != null){

            // 取到Quad身上的MeshRenderer组件
            MeshRenderer meshRender = quad.GetComponent<MeshRenderer>();
            if (meshRender != null){
                //根据游戏场景设置游戏场景Water Mark
               string waterMarkName= GetSceneWaterName();
               Texture texture = Resources.Load("Textures/WaterMark/"+waterMarkName) as Texture;
               // sharedMaterial changes the material used by every renderer that shares it, not a
               // per-object copy.
               meshRender.sharedMaterial.mainTexture = texture;             
                           
            }
        }

    }

    //返回加载水印资源的名字前缀
    string GetSceneWaterName()
    {
        //此处是不同牌桌才会加载不同的logo图片
        string waterMarkName = string.Empty;
       

       // For example, "aomen" with English under TEXASWORLD gives "aomen_logo_en", which is loaded
       // from Textures/WaterMark/aomen_logo_en.
       string sceneName= Singleton<ChangeSceneManager>.Instance.NextSceneName;
       // Any other scene name leaves the prefix empty, so the name is only the language suffix.
       switch (sceneName)
       {
           case "aomen":
               waterMarkName = "aomen_logo_";
               break;
           case "lasvegas":
               waterMarkName = "lasiweijiasi_logo_";
               break;
          
       }

        //同牌桌下的游戏语言环境不同
      bool isWaterMarkType=  WaterMarkType == GameSceneTableWaterMarkType.TEXASWORLD;
       if (isWaterMarkType){

           // Chinese and Traditional both map to "3d_fan" in this mode.
           switch (Localization.language)
           {
               case "Chinese":
                   waterMarkName += "3d_fan";
                   break;
               case "Traditional":
                   waterMarkName += "3d_fan";
                   break;
               case "English":
                   waterMarkName += "en";
                   break;
           }
       }
       else{       
           // A language not listed adds no suffix.
           switch (Localization.language)
           {
               case "Chinese":
                   waterMarkName += "jian";
                  
                   break;               
               case "Traditional":                   
                   waterMarkName += "fan";
                   break;
               case "English":
                   waterMarkName += "en";
                   break;
           }
       }


       return waterMarkName;
    
    
    }

}
