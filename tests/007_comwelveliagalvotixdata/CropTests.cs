using System.Globalization;
using System.Linq;
using System.Reflection;
using com.welvelia.galvotix.data;
using Xunit;

namespace Tests
{
    public class CropTests
    {
        [Fact]
        public void EveryCropFieldIsFilledAndFoundByTokenAndId()
        {
            var fields = typeof(Crop).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(Crop)).ToList();
            Assert.Equal(246, fields.Count);
            foreach (var field in fields)
            {
                var crop = (Crop)field.GetValue(null);
                Assert.NotNull(crop);
                Assert.Same(crop, Crop.FromId(crop.Id));
                Assert.Same(crop, Crop.FromToken(crop.Token.ToLowerInvariant()));
                Assert.False(string.IsNullOrEmpty(crop.Translate(CultureInfo.InvariantCulture)));
            }
            Assert.Equal(246, Crop.AllCrops.Select(c => c.Id).Distinct().Count());
        }
    }
}
