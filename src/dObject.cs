// 共通オブジェクト用の名前空間
namespace dObject {
}
