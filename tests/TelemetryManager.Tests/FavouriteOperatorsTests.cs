using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TelemetryManager.Models;
using Xunit;

namespace TelemetryManager.Tests
{
    public class FavouriteOperatorsTests
    {
        private static readonly DomainCountry italy = new DomainCountry { id = 1, name = "Italy" };
        private static readonly DomainCountry france = new DomainCountry { id = 2, name = "France" };
        private static readonly DomainCountry any = new DomainCountry { id = 3, name = "ANY" };

        [Fact]
        public void UsedCountries_GivesEachCountryOnceInFirstSeenOrderWithoutAny()
        {
            Domain domain = new Domain
            {
                operators = new List<DomainOperator>
                {
                    new DomainOperator { id = 1, name = "Op A", country = new DomainCountry { id = 2, name = "France" } },
                    new DomainOperator { id = 2, name = "Op B", country = any },
                    new DomainOperator { id = 3, name = "Op C", country = italy },
                    new DomainOperator { id = 4, name = "Op D", country = new DomainCountry { id = 2, name = "France" } },
                }
            };

            Assert.Equal(new[] { "France", "Italy" }, domain.usedCountries.Select(c => c.name));
        }

        [Fact]
        public void Favourites_HoldingACopyContainTheOperatorButNotAnother()
        {
            DomainOperator chosen = new DomainOperator { id = 7, name = "Op A", country = italy };
            ObservableCollection<DomainOperator> favourites = new ObservableCollection<DomainOperator> { chosen.copyOf() };

            Assert.Contains(chosen, favourites);
            Assert.DoesNotContain(new DomainOperator { id = 8, name = "Op A", country = italy }, favourites);
        }
    }
}
