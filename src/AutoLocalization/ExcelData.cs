namespace AutoLocalization
{
    using System.Collections.Generic;

    /*////////////////////////////////////////////////////////////////////////*/
    /*     このクラスを継承して使用　※Jsonに保存して使用できるように        　*/
    /*////////////////////////////////////////////////////////////////////////*/
    [System.Serializable]
    public class ExcelData
    {
        // リスト（行番号に対しての配列、ローカライズタイプの保管場所、-1なら未登録）
        public List<string> DataList = new List<string>();
    }
}
