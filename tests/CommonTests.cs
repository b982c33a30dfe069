namespace Tests
{
    using EntitiesCommon.Entities;
    using Xunit;

    public class CommonTests
    {
        [Fact]
        public void GeoCodeAdressJoinsStreetNumberTownAndProvince()
        {
            var mapa = new Mapa { CALLE = "Mayor", NUMERO = 12, MUNICIPIO = "Girona", PROVINCIA = "Girona" };
            Assert.Equal("Mayor, 12, Girona, Girona", mapa.GeoCodeAdress);
            Assert.Equal("Mayor, 12, , ", new Mapa { CALLE = "Mayor", NUMERO = 12 }.GeoCodeAdress);
        }
    }
}
